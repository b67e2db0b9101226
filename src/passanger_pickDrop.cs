using UnityEngine;

public class passanger_pickDrop : MonoBehaviour
{

	/// <summary>
	/// Filled in Start from this object's Animator, so walk should be called only after Start has
	/// run.
	/// </summary>
	public Animator civil_anim;

	// Use this for initialization
	void Start ()
	{
		civil_anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void walk ()
	{
		// Switches on the "isWalk" animator parameter. Nothing here turns it off again.
		civil_anim.SetBool ("isWalk", true);
		print ("walk ka func");
	}
}
