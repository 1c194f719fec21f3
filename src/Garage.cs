/*
 * Runs a vehicle garage screen that keeps car purchases and the spendable score in PlayerPrefs.
 * Start reads the carNbought keys to unlock select buttons and hide buy panels for cars already
 * paid for, and Update redraws the TotalScore text each frame so deductions show at once. The buy
 * methods spend TotalScore and write those same keys. The next and pre methods step one car view
 * at a time along a fixed chain, and back and select show a loading object before changing scene
 * three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Garage : MonoBehaviour {
    public GameObject jeep;
    public GameObject car1;
    public GameObject hummer;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject load1;
    
    /// <summary>
    /// Rewritten from the TotalScore key every frame in Update, so any text set elsewhere is
    /// overwritten.
    /// </summary>
    public Text totalscore;
    /// <summary>
    /// Panel shown by a buy method when the score is below that car's price, and hidden again by
    /// cancel.
    /// </summary>
    public GameObject info;


    /// <summary>
    /// Each select button is made interactable once its car is bought, either on load in Start or
    /// right after a purchase.
    /// </summary>
    public Button select1;
    public Button select2;
    public Button select3;
    public Button select4;
    public Button select5;
    public Button select6;


    /// <summary>
    /// One buy panel per purchasable car, hidden once that car is owned.
    /// </summary>
    public GameObject buycar1;
    public GameObject buycar2;
    public GameObject buycar3;
    public GameObject buycar4;
    public GameObject buycar5;
    public GameObject buycar6;





    // Use this for initialization
    void Start()
    {

        // GetInt returns 0 for a key never saved, so on a first run none of these six checks pass
        // and every car stays locked.
        if (PlayerPrefs.GetInt("car1bought") == 1)

        {
            select1.interactable = true;
            buycar1.SetActive(false);
        }
        PlayerPrefs.GetInt("TotalScore");

        // The stored flag is the car number, not 1: car2bought must equal 2, matching what buy2
        // writes, or the car reloads as locked.
        if (PlayerPrefs.GetInt("car2bought") == 2)

        {
            select2.interactable = true;
            buycar2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("car3bought") == 3)

        {
            select3.interactable = true;
            buycar3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("car4bought") == 4)

        {
            select4.interactable = true;
            buycar4.SetActive(false);
        }

        if (PlayerPrefs.GetInt("car5bought") == 5)

        {
            select5.interactable = true;
            buycar5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("car6bought") == 6)

        {
            select6.interactable = true;
            buycar6.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so a purchase's deduction appears on the next frame without any
        // extra UI call.
        totalscore.text = "" + PlayerPrefs.GetInt("TotalScore");

    }

    /// <summary>
    /// Shows load1 at once, then loading1 opens the Menu scene three seconds later.
    /// </summary>
    public void back()
    {
        Invoke("loading1", 3f);
        load1.SetActive(true);
    }
    /// <summary>
    /// Same delayed pattern as back, but loading2 opens LevelSelection.
    /// </summary>
    public void select()
    {
        Invoke("loading2", 3f);
        load1.SetActive(true);

    }
    /// <summary>
    /// The next methods walk jeep, car1, hummer, car2, car3, car4, car5; each hides the car it
    /// expects to be showing and reveals the following one, and car5 has no next.
    /// </summary>
    public void jeepnext()
    {
        jeep.SetActive(false);
        car1.SetActive(true);



    }
    public void car1next()
    {

        car1.SetActive(false);
        hummer.SetActive(true);



    }
    public void hummernext()
    {

        hummer.SetActive(false);
        car2.SetActive(true);



    }

    public void car2next()
    {

        car2.SetActive(false);
        car3.SetActive(true);



    }
    public void car3next()
    {
        car3.SetActive(false);
        car4.SetActive(true);



    }
    public void car4next()
    {
        car4.SetActive(false);
        car5.SetActive(true);



    }
    //previous
    public void car1pre()
    {
        // The pre methods walk the same chain backwards, stopping at jeep, which has no previous
        // step.
        car1.SetActive(false);
        jeep.SetActive(true);

    }
    public void hummerpre()
    {
        hummer.SetActive(false);
        car1.SetActive(true);

    }
    public void car2pre()
    {
        car2.SetActive(false);
        hummer.SetActive(true);


    }
    public void car3pre()
    {
        car3.SetActive(false);
        car2.SetActive(true);

    }
    public void car4pre()
    {
        car4.SetActive(false);
        car3.SetActive(true);

    }
    public void car5pre()
    {
        car5.SetActive(false);
        car4.SetActive(true);

    }
    /// <summary>
    /// Reached only through Invoke, which finds it by name, so renaming it means changing the
    /// string in back too.
    /// </summary>
    void loading1()
    {
        SceneManager.LoadScene("Menu");

    }
    void loading2()
    {

        SceneManager.LoadScene("LevelSelection");

        
    }

    /// <summary>
    /// Costs 4000: with 5000 saved, the first test fails and the second sets car1bought to 1,
    /// unlocks select1, hides buycar1 and leaves 1000; at exactly 4000 it buys and leaves 0.
    /// </summary>
    public void buy1()
    {
        if (PlayerPrefs.GetInt("TotalScore") < 4000)
        {
            info.SetActive(true);
        }


        if (PlayerPrefs.GetInt("TotalScore") >= 4000)

        {
            PlayerPrefs.SetInt("car1bought", 1);
            select1.interactable = true;
            buycar1.SetActive(false);


            // Reads the score again and writes back the difference, which cannot go below zero
            // because of the check above.
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 4000);
        }
    }
    /// <summary>
    /// Prices rise per car, 6000 here and then 7000, 8000, 11000 and 13000, and each buy method
    /// stores its own car number as the flag Start checks.
    /// </summary>
    public void buy2()
    {
        if (PlayerPrefs.GetInt("TotalScore") < 6000)
        {
            info.SetActive(true);
        }

        if (PlayerPrefs.GetInt("TotalScore") >= 6000)

        {
            PlayerPrefs.SetInt("car2bought", 2);
            select2.interactable = true;
            buycar2.SetActive(false);


            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 6000);
        }
    }
    public void buy3()
    {
        if (PlayerPrefs.GetInt("TotalScore") < 7000)
        {
            info.SetActive(true);
        }


        if (PlayerPrefs.GetInt("TotalScore") >= 7000)

        {
            PlayerPrefs.SetInt("car3bought", 3);
            select3.interactable = true;
            buycar3.SetActive(false);


            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 7000);
        }
    }

    public void buy4()
    {
        if (PlayerPrefs.GetInt("TotalScore") < 8000)
        {
            info.SetActive(true);
        }

        if (PlayerPrefs.GetInt("TotalScore") >= 8000)

        {
            PlayerPrefs.SetInt("car4bought", 4);
            select4.interactable = true;
            buycar4.SetActive(false);


            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 8000);
        }
    }

    public void buy5()
    {
        if (PlayerPrefs.GetInt("TotalScore") < 11000)
        {
            info.SetActive(true);
        }

        if (PlayerPrefs.GetInt("TotalScore") >= 11000)

        {
            PlayerPrefs.SetInt("car5bought", 5);
            select5.interactable = true;
            buycar5.SetActive(false);


            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 11000);
        }
    }
    public void buy6()
    {
        if (PlayerPrefs.GetInt("TotalScore") < 13000)
        {
            info.SetActive(true);
        }

        if (PlayerPrefs.GetInt("TotalScore") >= 13000)

        {
            // Stored as 6 to match the comparison in Start.
            PlayerPrefs.SetInt("car6bought", 6);
            select6.interactable = true;
            buycar6.SetActive(false);


            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 13000);
        }
    }


    /// <summary>
    /// Only hides the info panel; the score and ownership flags are left as they are.
    /// </summary>
    public void cancel()
    {
        info.SetActive(false);

    }
   
}
