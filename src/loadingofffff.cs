using UnityEngine;

public class loadingofffff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the shared loading image 0.9 seconds after this starts.
		Invoke("loadkinfOf",0.9f);
	}
	
	public void loadkinfOf()
	{
		GUIManager.Instance.LoadingImg.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
