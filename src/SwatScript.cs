using UnityEngine;

public class SwatScript : MonoBehaviour {
	public Animator anim;
	public bool IsIdle;
	public bool IsSquat;
	public bool IsShooting;
	// Use this for initialization
	void Start () {
		anim=gameObject.GetComponent<Animator>();
		// IsIdle beats IsShooting, which beats IsSquat; with no flag set, SwatState is left
		// unchanged.
		if(IsIdle)
		{
			anim.SetInteger("SwatState",0);
		}
		else if(IsShooting)
		{
			anim.SetInteger("SwatState",1);
		}
		else if(IsSquat)
		{
			anim.SetInteger("SwatState",2);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
