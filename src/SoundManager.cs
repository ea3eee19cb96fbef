/*
 * Switches all game audio through the global AudioListener.pause flag and shows whichever on or
 * off button matches. onButtonClick plays s1[0] for UI clicks, and GUIManager also stops s1[3], so
 * s1 needs at least four sources.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }
    public AudioSource[] s1;

    public GameObject soundOffButton;
    public GameObject soundOnButton;
    public void SoundON()
    {
        Debug.Log("IN soundclick button");
        AudioListener.pause = false;
        soundOnButton.SetActive(true);
        soundOffButton.SetActive(false);
    }
    public void SoundOFF()
    {
        Debug.Log("IN soundclick OFF button");
        AudioListener.pause = true;
        soundOffButton.SetActive(true);
        soundOnButton.SetActive(false);
    }

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    void Update()
    {

    }
    public void onButtonClick()
    {
        Debug.Log("INBUTTONCLICK");
        s1[0].Play();
    }
}
