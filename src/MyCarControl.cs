/*
 * Reacts to the car's trigger collisions. Entering a trigger tagged "Finish" tells the GameManager
 * that parking is complete. Entering one tagged "Mud" turns on every dirt splash object. Leaving
 * any trigger turns them all off again.
 */
using UnityEngine;

public class MyCarControl : MonoBehaviour {
    public GameObject player;
    public GameManager gM;
    public GameObject[] dirtSplash; 

    void OnTriggerEnter(Collider collider)
    {
       
        if (collider.gameObject.tag == "Finish")
        {
            gM.UpdateParkingComplete();
        }

        if (collider.gameObject.tag == "Mud")
        {
            for (int i = 0; i < dirtSplash.Length; i++)
            {
                dirtSplash[i].SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        for (int i = 0; i < dirtSplash.Length; i++)
        {
            dirtSplash[i].SetActive(false);
        }
    }

}
