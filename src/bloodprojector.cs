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
		// After five seconds this whole object is deactivated, not just blood.
		Invoke("ghaibhoja",5f);
	}

	void ghaibhoja()
	{
		gameObject.SetActive(false);
	}

}
