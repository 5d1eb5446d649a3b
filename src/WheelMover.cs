/*
 * Spins the object every frame about each selected local axis by turnSpeed times direction
 * degrees. Several axes can be combined and are applied as X, Y, then Z.
 */
using UnityEngine;
using DG.Tweening;
 
public class WheelMover : MonoBehaviour {
 
    [Header("Select any of rotation axis")]
    public bool X;
    public bool Y;
    public bool Z;
     
    //Wheel
    public float turnSpeed = 10;
    public float direction = 1;
     
    //Use this for initialization
    void Start () {
    }
     
    //Update is called once per frame
    void Update () {
         
        //Wheel
        if (X)
        {
            // The step is applied per frame, not per second: at 60 frames per second, 10 degrees
            // gives 600 degrees per second.
            transform.Rotate(turnSpeed * direction, 0, 0);
        }     
        if (Y)
        {
            transform.Rotate(0, turnSpeed * direction, 0);
        }   
        if (Z)
        {
            transform.Rotate(0, 0, turnSpeed * direction);
        }
    }
}
