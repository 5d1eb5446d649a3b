/*
 * Moves a robot hand in its parent's local space from three ControlFreak2 axes. Each step it
 * copies hand's local position into vec, steps one coordinate by speed for each deflected axis
 * within its Up/Down, Left/Right or Front/Back bounds, and lets CheckPos apply the result only if
 * it stays within radius of point.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;

public class RobotArmControl : MonoBehaviour
{
    [Header("Basic Excvator Controlls")]
    public Transform hand;
    [Header("Basic Excvator Controlls")]
    public Transform point;
    public float Left;
    public float Right;
    public float Up;
    public float Down;
    public float Front;
    public float Back;
    public string leftright;
    public string updown;
    public string forback;
    public int ArmUpDown;
    public int ArmLeftRight;
    public int ArmForwardBack;
    public float speed = 0.1f;
    public float radius = 0.5f;


    [Header("Sounds Settings")]
    public AudioClip bodyClip;
    public AudioSource audBody;

    float angle;

    Vector3 current_pos;
    Vector3 vec;

    void FixedUpdate()
    {
        ArmUpDown = (int)CF2Input.GetAxis(updown);
        ArmLeftRight = (int)CF2Input.GetAxis(leftright);
        ArmForwardBack = (int)CF2Input.GetAxis(forback);
        // vec is shared by the three switches, so steps accumulate within one physics step. If
        // CheckPos rejects the y step, a later accepted z step still carries that y change.
        vec = hand.localPosition;

        switch (ArmUpDown)
        {
            case 1:
                if (vec.y < Up)
                {
                    vec.y += speed;
                }
                CheckPos(vec);
                break;
            case -1:
                if (vec.y > Down)
                {
                    vec.y -= speed;
                }
                CheckPos(vec);
                break;
        }
        // The left/right axis is negated: pushing it to 1 selects case -1, which lowers z toward
        // Right.
        switch (-ArmLeftRight)
        {
            case 1:
                // The bound is checked before the step, so z can end up to one speed past Left.
                if (vec.z < Left)
                {
                    vec.z += speed;
                }
                CheckPos(vec);
                break;
            case -1:
                if (vec.z > Right)
                {
                    vec.z -= speed;
                }
                CheckPos(vec);
                break;
        }
        switch (ArmForwardBack)
        {
            case 1:
                if (vec.x < Front)
                {
                    vec.x += speed;
                }
                CheckPos(vec);
                break;
            case -1:
                if (vec.x > Back)
                {
                    vec.x -= speed;
                }
                CheckPos(vec);
                break;
        }
    }
    public void CheckPos(Vector3 vec)
    {
        // The test is strict. With radius 0.5, a point at the origin, and vec at (0.4, 0.3, 0),
        // the distance is exactly 0.5 and the move is rejected.
        if(Vector3.Distance(vec,point.localPosition)<radius)
            hand.localPosition = vec;
    }
}
