/*
 * Drives a telescopic mobile crane from ControlFreak2 axes, but only while control is true. Each
 * physics step it reads four axes. These turn the body about y, tilt lBow about x, slide the two
 * arm sections, and extend or reel in an UltimateRope. Each movement is checked against its
 * configured limits before it is applied.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;
public class MobileCrane : MonoBehaviour
{
    [Header("Basic Excvator Controlls")]
    public Transform body;
    public Transform lBow;
    public Transform arm2, arm3;
    public float minBody;
    public float maxBody;
    public float minLBow;
    public float maxLBow;
    public float maxArmEx;
    public float minArmEx;
    public int StateBody;
    public int StateLBow;
    public int StateRope;
    public int StateArm;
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
    GameObject controls;

    public string bodycontroll, LBowRotation, ropecontroll, ArmEx;

    // our ultimate rope script...
    public UltimateRope Rope;

    public float RopeExtensionSpeed;
    public float RopeShortenSpeed;
    public float minlength, maxlength;
	public Vector3 speedY = new Vector3(0, 0.4f, 0);
	public Vector3 speedX = new Vector3(0.4f, 0, 0);
	public Vector3 armspeed = new Vector3(0, 0, 0.01f);

	private float m_fRopeExtension;
	public bool control;

    void Start()
    {
		
	}

    void FixedUpdate()
    {
		// When control is false, the whole step is skipped, including the rope update, so the rope
		// keeps its current extension.
		if (control == false)
			return;
		if (position) {
			projector.position = position.position;
		}
		StateBody = (int)CF2Input.GetAxis(bodycontroll);
		StateLBow = (int)CF2Input.GetAxis(LBowRotation);
        StateRope = (int)CF2Input.GetAxis(ropecontroll);
		// Casting truncates each axis, so only full deflection gives 1 or -1 and moves a part.
		StateArm = (int)CF2Input.GetAxis(ArmEx);

		switch (StateBody)
		{
		case 1:
			angle = body.transform.localEulerAngles.y;
			// The angle is mapped from 0..360 to a signed range, so 350 becomes -10 and can be
			// compared with minBody and maxBody.
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle < maxBody)
			{
				body.localEulerAngles += speedY;
			}
			break;
		case -1:
			angle = body.transform.localEulerAngles.y;
			angle = (angle > 180) ? angle - 360 : angle;
			if (angle > minBody)
			{
				body.localEulerAngles -= speedY;
			}
			break;
		}
		switch (StateLBow)
		{
		case 1:
			angle = lBow.localEulerAngles.x;
			// The same wrap is applied to the x tilt. Note that Unity reports x euler angles in
			// the range -90 to 90 via 270 to 90.
			angle = (angle > 180) ? angle - 360 : angle;

			if (angle < maxLBow)
			{
				lBow.localEulerAngles += speedX;
			}
			break;
		case -1:
			angle = lBow.localEulerAngles.x;
			angle = (angle > 180) ? angle - 360 : angle;

			if (angle > minLBow)
			{
				lBow.localEulerAngles -= speedX;
			}
			break;
		}
		switch (StateArm)
		{
		case 1:
			// Extending moves the sections toward lower local z. arm2 moves first until it reaches
			// maxArmEx, and only then does arm3 move. So maxArmEx is the lower z bound: with
			// maxArmEx -5, arm2 stops once its z is -5 or less.
			if (arm2.localPosition.z > maxArmEx)
			{
				arm2.localPosition -= armspeed;
			}
			else if (arm3.localPosition.z > maxArmEx)
			{
				arm3.localPosition -= armspeed;
			}
            break;
		case -1:
			// Retracting reverses the order: arm3 returns first to minArmEx, then arm2. The last
			// section out is the first section in.
			if (arm3.localPosition.z < minArmEx)
			{
				arm3.localPosition += armspeed;
			}
			else if (arm2.localPosition.z < minArmEx)
			{
				arm2.localPosition += armspeed;
			}
            break;
		}

        switch (StateRope)
        {
            case 1:
                m_fRopeExtension += Time.deltaTime * RopeExtensionSpeed;
                break;
            case -1:
                m_fRopeExtension -= Time.deltaTime * RopeShortenSpeed;
                break;
        }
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
