/*
 * After a 13-second delay started in Start, cam hides this GameObject and activates gas, brake,
 * arrow1 and arrow2, which must all be assigned first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Destroy_lev3 : MonoBehaviour
{


    public GameObject gas;
    public GameObject brake;
    public GameObject arrow1;
    public GameObject arrow2;

    void Start()
    {
     
        Invoke("cam", 13f);

    }
    void Update()
    {



    }

    void cam()
    {
        gameObject.SetActive(false);
        gas.SetActive(true);
        brake.SetActive(true);
        arrow1.SetActive(true);
        arrow2.SetActive(true);



    }

}
