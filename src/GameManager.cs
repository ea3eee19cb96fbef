/*
 * Holds the one shared MainStates value that other scripts switch and GUIManager's Update reads
 * every frame to choose panels; Start resets it to MENU.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    private static GameManager instance;
    public static GameManager Instance
    {
        get
        {
            return instance;
        }
    }


    public MainStates mainstate;

    public enum MainStates
    {
        MENU,
        WEAPONS,
        GAME,
        STORE,
        MISSIONSELECTION,
        GAMEOVER,
        PAUSE,
        MISSIONCOMPLETE,
        OPTIONS,
        RECORD,
        MISSION,
        QUIT
    }
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        mainstate = MainStates.MENU;
    }
    void Update()
    {

    }
}
