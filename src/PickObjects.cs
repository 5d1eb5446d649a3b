/*
 * Logs on each collision whether the other object is tagged "Loader" or not.
 */
using UnityEngine;

public class PickObjects : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Loader")
        {
            print("Mission Done");
        }
        else
        {
            print("Mission Failed");
        }
    }
}
