/*
 * Formats a seconds count as a zero-padded minutes:seconds string, and SaveScore writes score to
 * PlayerPrefs under the "coins" key.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	private static ScoreManager instance;

	public int score;
	
	private string timeString;
	
	public static ScoreManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		instance=this;
	}
	void Start () {
		
	}
	
	/// <summary>
	/// For example, 125 gives min 2 and sec 5, so "02:05", and 754 gives "12:34"; minutes above 99
	/// print every digit, so 6000 gives "100:00".
	/// </summary>
	public string GetTimeString(int timeTkn)
	{
		int min = (timeTkn / 60);
		int sec = (timeTkn % 60);
		
		
		if (sec < 10 & min < 10)
		{
			timeString = "0" + min.ToString() + ":0" + sec.ToString();
		}
		else if (sec > 9 & min < 10)
		{
			timeString = "0" + min.ToString() + ":" + sec.ToString();
		}
		else if (sec < 10 & min > 9)
		{
			timeString = min.ToString() + ":0" + sec.ToString();
		}
		else
		{
			timeString = min.ToString() + ":" + sec.ToString();
		}
		return timeString;
	}
	
	public void UpdateScore()
	{
		
	}
	
	public void SaveScore()
	{
		
		PlayerPrefs.SetInt("coins", score);
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
