/*
 * Lets this object grab one other object at a time when a collider with tag tagToAttach enters its
 * trigger. On attach it parents the object under this transform and removes its Rigidbody, passing
 * that mass to ropend. It also swaps the object's tag and layer, shows the drop UI and fires
 * On_Attach. Detach, wired to the drop button in Start, reverses these steps and clears Picked. A
 * quarter second later EnableBoxCollider restores the tag. Detach relies on picked, so it needs a
 * prior attach.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using Random = UnityEngine.Random;

   /// <summary>
   /// Attaches one object to another.
   /// Drag and drop a prefab of a Button into the inspector UI 'Drop Button' for removing the object while its attached.
   /// Add events and more functionality in the 'On_Attach'
   /// </summary>
public class AttachOnCollision_QR2 : MonoBehaviour {
	
	
	public GameObject btnDrop;
	/// <summary>
	/// Where Detach puts the object; overwritten on every attach with the collider's own parent
	/// unless newparent is set.
	/// </summary>
	public GameObject parent;
	public GameObject ropend;
	public GameObject pos;
	public GameObject arrow;
	public GameObject drop;
	private GameObject placeBase;
	/// <summary>
	/// Static, so one flag is shared by every instance: while any of them holds an object, none of
	/// them can attach another.
	/// </summary>
	public static bool Picked = false;
	public AudioClip attachSound;
	public string tagToAttach;
	public string newtag;
    GameManager GM;
	public bool oldtag = true;
	bool hadRigidbody;
	public bool add_rigidbody = true;
	public bool change_layer = true;
    public bool addnew_rigidboy;
	public bool newparent;
	public bool disbale_colliders;
	public Vector3 specialTransform;
	 
	/// <summary>
	/// Overwritten with the held object's Rigidbody mass on attach and reused when Detach rebuilds
	/// the Rigidbody.
	/// </summary>
	public float mass = 100f;
	public GameObject collider;
	[SerializeField]
    [Tooltip("Event fires OnAttach")]
    private OnAttach On_Attach = new OnAttach ();
    [System.Serializable]
    public class OnAttach : UnityEvent{}
	   
	public OnAttach _OnAttach
    {
        get { return On_Attach; }
        set { On_Attach = value; }
    }
	
	public GameObject picked;
	public GameObject lastobject;
	
	/// <summary>
	/// ropend's original mass, read once in Start and written back on Detach.
	/// </summary>
	float ropemass;
	/// <summary>
	/// Name of the held object's original layer, saved on attach only when change_layer is set.
	/// </summary>
	string layer;
	// Use this for initialization
	void Start () 
	{

		Picked = false;
        GM = FindObjectOfType<GameManager>();
        if (btnDrop)
        {
            // Clearing first means Detach ends up as the button's only click handler.
            btnDrop.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
            btnDrop.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(Detach);
        }	

		if(ropend)
		{
			// ropend must carry a Rigidbody, or this throws.
			ropemass=ropend.GetComponent<Rigidbody>().mass;
		}

	}

	
	public void Detach()
	{
		picked.transform.SetParent(parent.transform);
		if(hadRigidbody && add_rigidbody)
		{
			picked.AddComponent<Rigidbody>();
			picked.GetComponent<Rigidbody>().mass=mass;
			picked.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			if(ropend) ropend.GetComponent<Rigidbody>().mass=ropemass;
			
			
		}
		
		if(addnew_rigidboy)
		{
			picked.AddComponent<Rigidbody>();
			picked.GetComponent<Rigidbody>().mass=mass;
			picked.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
			if(ropend) ropend.GetComponent<Rigidbody>().mass=ropemass;
		}
		
		// Makes the box colliders solid again, undoing the trigger mode set on attach when
		// disbale_colliders is on.
		foreach (BoxCollider b in picked.GetComponents<BoxCollider>())
		{
			b.isTrigger = false;
		}
		if (change_layer)
			picked.layer = LayerMask.NameToLayer(layer);

		lastobject=picked;
		
		picked=null;
		if(ropend)
		{
			ropend.GetComponent<Rigidbody>().mass=ropemass;
		}
		
		if(btnDrop)
		{
			btnDrop.SetActive(false);
		}
		
		Picked = false;
		
		// The tag is restored after a delay; until then the object still carries newtag and cannot
		// pass the tagToAttach check in OnTriggerEnter.
		Invoke("EnableBoxCollider",0.25f);
		
		if(drop)
		{
			drop.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Only changes the tag of the last dropped object: with oldtag it gets tagToAttach back so it
	/// can be grabbed again, otherwise "Untagged".
	/// </summary>
	public void EnableBoxCollider()
	{
		if(oldtag)		
			lastobject.tag = tagToAttach;					
		else
			lastobject.tag = "Untagged";	

	}
		
	void OnTriggerEnter(Collider col)
	{

		if(col.CompareTag(tagToAttach) && Picked == false )
		{
			print ("Pick");

				picked=col.gameObject;

                    if (!newparent)
                    {
						// With newparent off, the entering collider must have a parent transform.
						parent = col.transform.parent.gameObject;
				}

				// The Rigidbody is destroyed so the object follows this transform as a child; e.g.
				// a 250-mass object makes ropend 250 while held, and ropemass returns on Detach.
				if(picked.GetComponent<Rigidbody>())
				{
					mass=picked.GetComponent<Rigidbody>().mass;
					
					if(ropend)
					{
					ropend.GetComponent<Rigidbody>().mass=mass;
					}
					
					Destroy(picked.GetComponent<Rigidbody>());
					hadRigidbody = true;
					
				}
				else
				{
					hadRigidbody = false;
				}
				if(disbale_colliders)
				{
					foreach(BoxCollider b in picked.GetComponents<BoxCollider>())
					{
						b.isTrigger = true;
					}
				}
                else
                {
					foreach (BoxCollider b in picked.GetComponents<BoxCollider>())
					{
						b.isTrigger = false;
					}
				}
			
					Picked = true;
			
					picked.transform.parent = transform;

			if(btnDrop)
				{
					btnDrop.SetActive(true);
				}
				
				// Retagging stops the held object from matching tagToAttach again.
				picked.tag=newtag;
				
				if(arrow)
				{
					arrow.SetActive(false);

				}
				
				if(drop)
				{
					drop.SetActive(true);
				}

				if (change_layer) {
					// The layer name is saved before the layer is overwritten, so Detach can
					// restore it.
					layer = LayerMask.LayerToName (col.gameObject.layer);
					col.gameObject.layer = gameObject.layer;
				}
				
				On_Attach.Invoke();
        }
        }
	
	/// <summary>
	/// Waits 2 seconds, clears the shared Picked flag and strips any Rigidbody from placeBase.
	/// </summary>
	IEnumerator make_PickAgain()
	{
		yield return new WaitForSeconds(2);
		Picked = false;
		if(placeBase.GetComponent<Rigidbody>())
		{
			Destroy(placeBase.GetComponent<Rigidbody>());
		}

	}
	
}
