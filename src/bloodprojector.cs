/*
 * Shows the blood object on demand, then deactivates this object five seconds later.
 */
using UnityEngine;

public class bloodprojector : MonoBehaviour {
	public GameObject blood;

	void Start()
	{
		
	}

	void Update ()
	{
		
	}

	public void enableblood()
	{
		blood.SetActive(true);
		Invoke("HideObject",5f);
	}

	void HideObject()
	{
		gameObject.SetActive(false);
	}

}
