/*
 * Holds the central game state: the day number, the day/night flag and whether a meeting is
 * accepted. Awake exposes it through the static _gameController. Start resets the game to day 1 in
 * daytime, sends the player stats and day to the top panel, then refreshes the world sprites and
 * background. The interaction methods apply character or building effects through PlayerStats and
 * then call isDied. Died stops movement and shows the death canvas with the day reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    [SerializeField]
    private bool _night;

    [Header("Week Day")]
    [SerializeField]
    private int _day;

    [SerializeField]
    private GameObject CanvasDied;

    private bool _meetingAccept;

    public static GameController _gameController;


    public int Day { get => _day; set => _day = value; }
    public bool Night { get => _night; set => _night = value; }
    public bool MeetingAccept { get => _meetingAccept; set => _meetingAccept = value; }

    void Awake()
    {
        _gameController = this;
        // This forces a windowed portrait resolution of 540 by 960.
        Screen.SetResolution(540, 960, false);
    }

    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        Night = false;
        _day = 1;
        PanelTopView._panelTopView.SetTextPanelTop(PlayerStats._playerStats.Money, PlayerStats._playerStats.Fatigue, PlayerStats._playerStats.Fun, PlayerStats._playerStats.Love, Day);
        WorldView._worldView.SetBuildingsSprites(Night);
        WorldView._worldView.SetCharacterSprites(Night);
        WorldView._worldView.SetBackGround(Night);
    }

    public void InteractionsEffectCharacter(Answer answer, Character character)
    {
        PlayerStats._playerStats.GetEffectCharacter(answer, character);
        PlayerStats._playerStats.isDied();
    }

    public void InteractionsEffectBuilding(Building building, bool isPositive, bool isHouse)
    {
        // A positive house interaction adds DayEffect to Day before the stat effects apply, and
        // other positive interactions apply only the effects. A negative house interaction toggles
        // night and redraws the world, while a negative non-house interaction does nothing.
        if (isPositive)
        {
            if (isHouse)
                Day = Day + building.DayEffect;
            PlayerStats._playerStats.GetEffectBuilding(building);
            PlayerStats._playerStats.isDied();
        }
        else if (isHouse)
        {
            _night = !_night;
            WorldView._worldView.FadeInOut();
            WorldView._worldView.SetBuildingsSprites(Night);
            WorldView._worldView.SetCharacterSprites(Night);
            WorldView._worldView.SetBackGround(Night);
        }
    }

    public void Died()
    {
        Motor._motor.Stop = true;
        CanvasDied.SetActive(true);
        // This relies on the canvas hierarchy: the second child of the canvas's first child must
        // carry a Text component.
        CanvasDied.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = Day.ToString();
    }

    public void ReStart()
    {
        // Reloads the current scene, so new Awake calls store fresh instances in the static
        // fields.
        Application.LoadLevel(Application.loadedLevel);
    }
}
