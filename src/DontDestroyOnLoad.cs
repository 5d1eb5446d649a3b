/*
 * Keeps the first object with this component alive across scene loads and destroys every later
 * copy, using a static flag shared by all instances.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
    static bool created = false;
    void Awake()
    {
        Debug.Log("Dont destroy : " + gameObject.name);
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
