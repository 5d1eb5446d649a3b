/*
 * Drives a mobile crane from ControlFreak2 axes once per physics step. Each step it reads three
 * axes: one turns the body between minBody and maxBody, one lengthens or shortens the rod by
 * scaling it, and one extends or reels in an UltimateRope. It also keeps the rope object at the
 * position marker and shows the rope when the controls are active.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;

public class MobileCran : MonoBehaviour
{
    [Header("Basic Excvator Controlls")]
    public Transform body;
    public Transform lBow;
    public float minBody;
    public float maxBody;
    public float minLBow;
    public float maxLBow;
    public int StateBody;
    public int StateLBow;
    public int StateRope;
    public GameObject cranRod;
    public GameObject rope;
    public float maxrod;
    public float minrod;
    public float currentsize;
    public Transform position;
    public Transform projector;

    [Header("Sounds Settings")]
    public AudioClip bodyClip;
    public AudioSource audBody;

    float angle;
    float yAxis;
    Vector3 rodsize;
    public GameObject controls;

    public string bodycontroll, RopeTrollycontroll, ropecontroll;

    // our ultimate rope script...
    public UltimateRope Rope;

    public float RopeExtensionSpeed;
    public float RopeShortenSpeed;

    private float m_fRopeExtension;

    public void Start()
    {
        rodsize = cranRod.transform.localScale;
    }

    void FixedUpdate()
    {
        // Only an inactive rope is changed here: it is shown when controls are active. An active
        // rope is never hidden by this block.
        if (rope.activeInHierarchy == false)
        {
            if (controls.activeInHierarchy == true)
            {
                rope.SetActive(true);
            }
            if (controls.activeInHierarchy == false)
            {
                rope.SetActive(false);
            }
        }
        // Casting truncates the axis value, so only full deflection gives 1 or -1. A partial value
        // such as 0.9 becomes 0 and leaves that part still.
        StateBody = (int)CF2Input.GetAxis(bodycontroll);
        StateLBow = (int)CF2Input.GetAxis(RopeTrollycontroll);
        StateRope = (int)CF2Input.GetAxis(ropecontroll);

        rope.transform.position = position.transform.position;

        switch (StateBody)
        {
            case 1:
                angle = body.transform.localEulerAngles.y;
                // Euler angles come back in the range 0 to 360, so 350 is turned into -10 before
                // being compared with the signed limits.
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle < maxBody)
                {
                    // Each step turns the body by 0.4 degrees, so it can pass maxBody by less than
                    // one step.
                    body.localEulerAngles += new Vector3(0, 0.4f, 0);
                }
                break;
            case -1:
                angle = body.transform.localEulerAngles.y;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle > minBody)
                {
                    body.localEulerAngles -= new Vector3(0, 0.4f, 0);
                }
                break;
        }
        switch (StateLBow)
        {
            case 1:
                // The trolley axis changes the rod's y scale by 0.04 per step between minrod and
                // maxrod, rather than rotating lBow.
                currentsize = cranRod.transform.localScale.y;
                if (currentsize < maxrod)
                {
                    cranRod.transform.localScale += new Vector3(0, 0.04f, 0);
                }
                break;
            case -1:
                currentsize = cranRod.transform.localScale.y;
                if (currentsize > minrod)
                {
                    cranRod.transform.localScale -= new Vector3(0, 0.04f, 0);
                }
                break;
        }

        switch (StateRope)
        {
            case 1:
                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the extension
                // changes at a steady rate per second.
                m_fRopeExtension += Time.deltaTime * RopeExtensionSpeed;
                break;
            case -1:
                m_fRopeExtension -= Time.deltaTime * RopeShortenSpeed;
                break;
        }
        // Without a Rope, the target extension still accumulates and is not clamped.
        if (Rope != null)
        {
            // keep the extension between 0 and the rope's extensible length
            m_fRopeExtension = Mathf.Clamp(m_fRopeExtension, 0f, Rope.ExtensibleLength);

            // call our extension function, and use the computed change in extension value as the amount
            Rope.ExtendRope(
                UltimateRope.ERopeExtensionMode.LinearExtensionIncrement,
                m_fRopeExtension - Rope.m_fCurrentExtension);
        }
    }
}
