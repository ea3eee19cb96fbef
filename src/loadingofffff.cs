using UnityEngine;

public class loadingofffff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the shared loading image 0.9 seconds after this starts.
		Invoke("LoadingOff",0.9f);
	}
	
	public void LoadingOff()
	{
		GUIManager.Instance.LoadingImg.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
