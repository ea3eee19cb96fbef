/*
 * Ties zoom to a UI Scrollbar: ZoomBtn swaps the zoom button for the slider, onvaluchaged maps the
 * value to one of four zoom steps on the player's GunHanddle, and Update restores the button once
 * the value falls to 0.1 or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class zoommanager : MonoBehaviour {
	private static zoommanager instance;
	public static zoommanager Instance
	{
		get
		{
			return instance;
		}
	}
	void Awake()
	{
		instance = this;
	}
	void Start () {
	if(Slider!=null)
		{
			Slider.GetComponent<Scrollbar>().value=0;
		}
		player=GameObject.FindGameObjectWithTag("Player");
	}
	
	public void GetPlayer()
	{
		
		player=GameObject.FindGameObjectWithTag("Player");

	}

	public void ZoomBtn()
	{
		GUIManager.Instance.zoomBtn.SetActive(false);
		Slider.SetActive(true);
		// 0.2 sits above Update's 0.1 cutoff, so the slider is not hidden at once, and it falls in
		// zoom step 0.
		Slider.GetComponent<Scrollbar>().value=0.2f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Slider.GetComponent<Scrollbar>().value<=0.1f &&GUIManager.Instance.Zoomimg!=null)
		{
			GUIManager.Instance.Zoomimg.SetActive(false);
			GUIManager.Instance.zoomBtn.SetActive(true);
			Slider.SetActive(false);
		}
	}


public GameObject Slider;
	public GameObject player;
	public void onvaluchaged()
	{
		// The player is looked up again here in case none was found in Start.
		if(player==null)
		{
			GetPlayer();
		}
		// Quarter bands map to steps: for example, 0.6 lies in [0.5, 0.75) and gives
		// ZoomAdjust(2).
		if(Slider.GetComponent<Scrollbar>().value>=0 &&Slider.GetComponent<Scrollbar>().value<0.25)
		{
			player.GetComponent<GunHanddle>().Zoom();
				player.GetComponent<GunHanddle>().ZoomAdjust(0);
		}
		else if(Slider.GetComponent<Scrollbar>().value>=0.25 &&Slider.GetComponent<Scrollbar>().value<0.5)
		{
			player.GetComponent<GunHanddle>().Zoom();
				player.GetComponent<GunHanddle>().ZoomAdjust(1);
		}
		else if(Slider.GetComponent<Scrollbar>().value>=0.5 &&Slider.GetComponent<Scrollbar>().value<0.75)
		{
			player.GetComponent<GunHanddle>().Zoom();
				player.GetComponent<GunHanddle>().ZoomAdjust(2);
		}
		else if(Slider.GetComponent<Scrollbar>().value>=0.75 &&Slider.GetComponent<Scrollbar>().value<=1)
		{
			player.GetComponent<GunHanddle>().Zoom();
				player.GetComponent<GunHanddle>().ZoomAdjust(3);
		}
	}
}
