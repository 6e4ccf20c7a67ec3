/*
 * Each frame, reads the z rotation of the player transform and maps it to one of six angle bands,
 * bounded by the six serialized interval values, to decide which character or building panel to
 * show. Bands are tested from the highest bound down. The first band whose flag is still false
 * sets that flag, clears the other five, picks a day or night index and asks PanelView to fill its
 * panel from Balance's lists. The flags make each band fire once on entry rather than every frame.
 * CharacterActual and BuildingActual keep the chosen indices for PanelView's click handlers to
 * read later.
 */
using UnityEngine;

public class InteractionsController : MonoBehaviour
{
    /// <summary>
    /// _interval0Ini is the upper bound of the first band. The bands only split the angle range
    /// cleanly when the six values are set in descending order, interval 0 highest and interval 5
    /// lowest.
    /// </summary>
    [Header("Interval 0")]
    [SerializeField]
    private float _interval0Ini;
    [Header("Interval 1")]
    [SerializeField]
    private float _interval1Ini;
    [Header("Interval 2")]
    [SerializeField]
    private float _interval2Ini;
    [Header("Interval 3")]
    [SerializeField]
    private float _interval3Ini;
    [Header("Interval 4")]
    [SerializeField]
    private float _interval4Ini;
    [Header("Interval 5")]
    [SerializeField]
    private float _interval5Ini;
    /// <summary>
    /// Only eulerAngles.z is read; Unity reports it in degrees from 0 up to but not including 360,
    /// so the band bounds should lie in that range.
    /// </summary>
    [Header("Transform Player")]
    [SerializeField]
    private Transform _playerTransform;
    /// <summary>
    /// Index into Balance's character list: 0, 1, 2 by day and 3, 4, 5 by night for the first,
    /// second and third meeting.
    /// </summary>
    private int _characterActual;
    /// <summary>
    /// Index into Balance's building list: house 0, first building 1, second building 2 by day, and
    /// 3, 4, 5 by night. PanelView checks for 0 and 3 to single out the house.
    /// </summary>
    private int _buildingActual;
    /// <summary>
    /// After any band fires, exactly one of these six flags is true. It marks the band last
    /// entered, so that band does not fire again while the player stays in it. All six are false
    /// until the first band fires.
    /// </summary>
    private bool _firstMeeting;
    private bool _secondMeeting;
    private bool _thridMeeting;
    private bool _house;
    private bool _firstBuilding;
    private bool _secondBuilding;


    /// <summary>
    /// Set in Awake to this instance; PanelView reads the flags and indices through it.
    /// </summary>
    public static InteractionsController _interactions;


    public bool FirstMeeting { get => _firstMeeting; set => _firstMeeting = value; }
    public bool SecondMeeting { get => _secondMeeting; set => _secondMeeting = value; }
    public bool ThridMeeting { get => _thridMeeting; set => _thridMeeting = value; }
    public bool House { get => _house; set => _house = value; }
    public bool FirstBuilding { get => _firstBuilding; set => _firstBuilding = value; }
    public bool SecondBuilding { get => _secondBuilding; set => _secondBuilding = value; }
    public int CharacterActual { get => _characterActual; set => _characterActual = value; }
    public int BuildingActual { get => _buildingActual; set => _buildingActual = value; }

    void Awake()
    {
        _interactions = this;
    }



    void Update()
    {
        Controller();
    }

    /// <summary>
    /// Worked example with bounds 300, 250, 200, 150, 100, 50. At z = 270 the angle is below 300
    /// and above 250, so FirstMeeting fires. At z = 220 the first inner test fails, and the second
    /// block finds 220 between 200 and 250 and fires FirstBuilding. At z = 320 no branch fires.
    /// </summary>
    private void Controller()
    {
        
        // The outer test is the band's upper bound; the inner test is its lower bound plus the
        // once-only flag. If the flag is already set, control falls through. With descending
        // bounds, the lower bands' upper-bound tests then fail for this angle, so nothing happens.
        if(_playerTransform.eulerAngles.z < _interval0Ini)
        {
            if(_playerTransform.eulerAngles.z > _interval1Ini && FirstMeeting == false)
            {
                FirstMeeting = true;
                SecondMeeting = false;
                ThridMeeting = false;
                House = false;
                FirstBuilding = false;
                SecondBuilding = false;

                // Night shifts every character and building index up by three, so both of
                // Balance's lists need at least six entries.
                if(GameController._gameController.Night == true)
                {
                    CharacterActual = 3;
                    PanelView._panelView.SetPanelCharacterHello(Balance._balanceClass.CharacterBalanceList[CharacterActual]);                        
                }
                else
                {
                    CharacterActual = 0;
                    PanelView._panelView.SetPanelCharacterHello(Balance._balanceClass.CharacterBalanceList[CharacterActual]);
                }
                // Returning keeps the lower bands from also being tested in the same frame.
                return;
            }
        }
        if (_playerTransform.eulerAngles.z < _interval1Ini)
        {
            if (_playerTransform.eulerAngles.z > _interval2Ini && FirstBuilding == false)
            {
                FirstMeeting = false;
                SecondMeeting = false;
                ThridMeeting = false;
                House = false;
                FirstBuilding = true;
                SecondBuilding = false;

                if(GameController._gameController.Night == true)
                {
                    _buildingActual = 4;
                    PanelView._panelView.SetPanelBuilding(Balance._balanceClass.BuildingsBalanceList[_buildingActual]);
                }
                else
                {
                    _buildingActual = 1;
                    PanelView._panelView.SetPanelBuilding(Balance._balanceClass.BuildingsBalanceList[_buildingActual]);
                }
                return;
            }
        }
        if(_playerTransform.eulerAngles.z < _interval2Ini)
        {
            if(_playerTransform.eulerAngles.z > _interval3Ini && SecondMeeting == false)
            {
                FirstMeeting = false;
                SecondMeeting = true;
                ThridMeeting = false;
                House = false;
                FirstBuilding = false;
                SecondBuilding = false;

                if (GameController._gameController.Night == true)
                {
                    CharacterActual = 4;
                    PanelView._panelView.SetPanelCharacterHello(Balance._balanceClass.CharacterBalanceList[CharacterActual]);

                }
                else
                {
                    CharacterActual = 1;
                    PanelView._panelView.SetPanelCharacterHello(Balance._balanceClass.CharacterBalanceList[CharacterActual]);
                }
                return;
            }
        }
        if(_playerTransform.eulerAngles.z < _interval3Ini)
        {
            if (_playerTransform.eulerAngles.z > _interval4Ini && SecondBuilding == false)
            {
                FirstMeeting = false;
                SecondMeeting = false;
                ThridMeeting = false;
                House = false;
                FirstBuilding = false;
                SecondBuilding = true;

                if (GameController._gameController.Night == true)
                {
                    _buildingActual = 5;
                    PanelView._panelView.SetPanelBuilding(Balance._balanceClass.BuildingsBalanceList[_buildingActual]);
                }
                else
                {
                    _buildingActual = 2;
                    PanelView._panelView.SetPanelBuilding(Balance._balanceClass.BuildingsBalanceList[_buildingActual]);
                }
                return;
            }
        }
        if(_playerTransform.eulerAngles.z < _interval4Ini)
        {
            if (_playerTransform.eulerAngles.z > _interval5Ini && ThridMeeting == false)
            {
                FirstMeeting = false;
                SecondMeeting = false;
                ThridMeeting = true;
                House = false;
                FirstBuilding = false;
                SecondBuilding = false;

                if (GameController._gameController.Night == true)
                {
                    CharacterActual = 5;
                    PanelView._panelView.SetPanelCharacterHello(Balance._balanceClass.CharacterBalanceList[CharacterActual]);


                }
                else
                {
                    CharacterActual = 2;
                    PanelView._panelView.SetPanelCharacterHello(Balance._balanceClass.CharacterBalanceList[CharacterActual]);
                }
                return;
            }
        }
        // The lowest band has no lower bound: any angle below _interval5Ini, down to 0, counts as
        // the house. Being last, it needs no return.
        if(_playerTransform.eulerAngles.z < _interval5Ini && House == false)
        {
            print("House");
            FirstMeeting = false;
            SecondMeeting = false;
            ThridMeeting = false;
            House = true;
            FirstBuilding = false;
            SecondBuilding = false;

            if (GameController._gameController.Night == true)
            {
                // The house uses building index 3 at night and 0 by day; PanelView passes a
                // different third argument for these two indices when an answer is clicked.
                _buildingActual = 3;
                PanelView._panelView.SetPanelBuilding(Balance._balanceClass.BuildingsBalanceList[_buildingActual]);

            }
            else
            {
                _buildingActual = 0;
                PanelView._panelView.SetPanelBuilding(Balance._balanceClass.BuildingsBalanceList[_buildingActual]);
            }
        }
        
    }
}
