/*
 * Twelve seconds after Start, cam deactivates this GameObject and turns on the gas, brake, arrow1
 * and arrow2 objects set in the Inspector.
 */
using UnityEngine;

public class Destroy19 : MonoBehaviour
{


    public GameObject gas;
    public GameObject brake;
    public GameObject arrow1;
    public GameObject arrow2;

    void Start()
    {
       
        Invoke("cam", 12f);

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
