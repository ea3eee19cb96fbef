/*
 * Runs a level: Start hides the loading image, activates the level chosen by GUIManager and enters
 * the GAME state, and Update counts the timer down and calls StopTimer on expiry. Other scripts
 * reach it through the static Instance set in Awake to alert enemies and crowds or make the first
 * enemy shoot.
 */
using UnityEngine;
using UnityEngine.UI;


public  class levelManager : MonoBehaviour {

	private static levelManager instance;
	public static levelManager Instance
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


/// <summary>
/// Set by AlertCrowds or StopTimer; once true, timer expiry no longer triggers game over.
/// </summary>
public  bool CallOnce;
public int enemiesNum ;
public float timeforLevel ;
public GameObject ActionCamera;
public GameObject Enem;
public GameObject bag1;
public GameObject bag2;
public Text TimerText;
public GameObject[] levelsinScene;




	void Start () {

		SoundManager.Instance.s1[3].Stop();
		GUIManager.Instance.LoadingImg.SetActive(false);

		levelsinScene[GUIManager.Instance.CurrentLevel].SetActive(true);

		GameManager.Instance.mainstate=GameManager.MainStates.GAME;
		enemiesNum=GUIManager.Instance.enemiesnumber;


	}
	public float Minutes;
	public float Seconds;
	public GameObject[] crowds;

	public GameObject[] enems;
	// Update is called once per frame
	void Update () {
		if(timeforLevel>0)
		{
			timeforLevel-=Time.deltaTime;
			// The cast applies before dividing, so 125.7 seconds left gives Minutes 2 and Seconds
			// 5.
			Minutes=(int)timeforLevel/60;
			Seconds=(int)timeforLevel%60;
			TimerText.text=ScoreManager.Instance.GetTimeString((int)timeforLevel);
			if(timeforLevel<=0)
			{
				StopTimer();
			}
		}
	}

	public void AlertCrowds()
	{
		CallOnce=true;
		
		AlertEnems();
		crowds=GameObject.FindGameObjectsWithTag("Public");
		for(int i=0;i<crowds.Length;i++)
		{
			crowds[i].GetComponent<Crowd>().Running();
		}
	}

	public void AlertEnems()
	{
		enems=GameObject.FindGameObjectsWithTag("Enemies");
		for(int i=0;i<enems.Length;i++)
		{
			enems[i].GetComponent<Enemies>().GetAlert();
		}
		
	}

	public void ShooterActive()
	{
		enems=GameObject.FindGameObjectsWithTag("Enemies");
		if(enems.Length>0)
		{
			enems[0].GetComponent<Enemies>().Shoot();
		}
	}

	public void StopTimer()
	{

		Seconds=0;
		Minutes=0;
		if(!CallOnce)
		{
			GUIManager.Instance.GameOver();
			CallOnce=true;
		}
	}

	

	
}
