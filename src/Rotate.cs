using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public bool lightoff;
	public bool lighton = true;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate(1000, 0, 0);
		
		
		if (gameObject.GetComponent<Light>().intensity==0)
		{
			gameObject.GetComponent<Light>().intensity = 8;
		}
		else
		{
			gameObject.GetComponent<Light>().intensity =0;
		}
	}
}
