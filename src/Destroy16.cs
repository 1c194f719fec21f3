/*
 * After a 28-second delay started in Start, cam hides this GameObject and activates the gas,
 * brake, arrow1 and arrow2 objects.
 */
using UnityEngine;

public class Destroy16 : MonoBehaviour
{


    public GameObject gas;
    public GameObject brake;
    public GameObject arrow1;
    public GameObject arrow2;

    void Start()
    {
       
        Invoke("cam", 28f);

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
