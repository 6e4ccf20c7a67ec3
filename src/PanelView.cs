/*
 * Fills the interaction panel with a character greeting, a character question or a building text,
 * and turns the player's two button clicks into effects. InteractionsController calls
 * SetPanelCharacterHello or SetPanelBuilding when the player enters a band.
 * SetPanelCharacterInteraction picks a question tier and stores indexState and indexQuestion,
 * which ClickPositive and ClickNegative later use to find the chosen Answer in Balance's character
 * list. A click applies an effect only while Motor is stopped; it then restarts Motor, sends the
 * answer or building to GameController, and turns the collider off for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelView : MonoBehaviour
{
    [SerializeField]
    private Text _interactionText;
    /// <summary>
    /// Enabled for greetings and absent characters, disabled for questions and buildings.
    /// </summary>
    [SerializeField]
    private Image _interactionHidden;
    [SerializeField]
    private Text _playerAnswer0;
    [SerializeField]
    private Text _playerAnswer1;
    [SerializeField]
    private Image _interactionImage;
    [SerializeField]
    private Text _interactionFatigue;
    [SerializeField]
    private Image _playerImage;
    [SerializeField]
    private Button _button0;
    [SerializeField]
    private Button _button1;
    /// <summary>
    /// _charactersImages is indexed by Character.Index and _buildingsImages by Building.Index, so
    /// each list needs an entry for every index those objects carry.
    /// </summary>
    [SerializeField]
    private List<Sprite> _charactersImages;
    [SerializeField]
    private List<Sprite> _buildingsImages;
    [SerializeField]
    private Sprite _playerSprite;
    [SerializeField]
    private Sprite _incognite;
    /// <summary>
    /// Disabled after each click that applies an effect, and enabled again two seconds later by
    /// ReEnableCollider.
    /// </summary>
    [SerializeField]
    private Collider2D _colldier;

    /// <summary>
    /// Set true in Start and again after each answered question; other components reach it through
    /// OneInteraction.
    /// </summary>
    private bool _oneInteraction;
    /// <summary>
    /// Position, within the chosen tier's text list, of the question on screen.
    /// SetPanelCharacterInteraction sets it and the click handlers read it.
    /// </summary>
    private int indexQuestion;
    /// <summary>
    /// Tier of the question on screen: 0 for first contact, 1 for confidence, 2 for daring. The
    /// click handlers switch on it to pick the matching list, so it must stay in step with
    /// indexQuestion.
    /// </summary>
    private int indexState;



    public static PanelView _panelView;

    public bool OneInteraction { get => _oneInteraction; set => _oneInteraction = value; }

    void Awake()
    {
        _panelView = this;
    }

    private void Start()
    {
        _oneInteraction = true;
    }
    /// <summary>
    /// The tier depends on how many times this character has been answered: below IntervalConfidece
    /// gives first contact, below IntervalDaring gives confidence, and anything else gives daring.
    /// With IntervalConfidece 3 and IntervalDaring 6, a NumbersInteractions of 4 gives tier 1.
    /// PlayerStats.GetEffectCharacter raises NumbersInteractions by one per answer.
    /// </summary>
    public void SetPanelCharacterInteraction(Character character)
    {

        _interactionFatigue.text = character.FatigueEffect.ToString();
        _interactionImage.sprite = _charactersImages[character.Index];
        _interactionHidden.enabled = false;
        _playerImage.sprite = _playerSprite;
        _interactionImage.enabled = true;
        EnabledButtons();

        if (character.NumbersInteractions < character.IntervalConfidece)
        {
            indexState = 0;
            // Integer Random.Range excludes the upper bound, so any valid index can come out; an
            // empty list yields 0 and the lookup throws. Each question needs at least two answers,
            // read as the positive and the negative reply.
            indexQuestion = Random.Range(0, character.FirstContactTexts.Count);
            _interactionText.text = character.FirstContactTexts[indexQuestion].QuestionString;
            _playerAnswer0.text = character.FirstContactTexts[indexQuestion].AnswerList[0].AnswerString;
            _playerAnswer1.text = character.FirstContactTexts[indexQuestion].AnswerList[1].AnswerString;
        }
        else if (character.NumbersInteractions < character.IntervalDaring)
        {
            indexState = 1;
            indexQuestion = Random.Range(0, character.ConfidenceTexts.Count);
            _interactionText.text = character.ConfidenceTexts[indexQuestion].QuestionString;
            _playerAnswer0.text = character.ConfidenceTexts[indexQuestion].AnswerList[0].AnswerString;
            _playerAnswer1.text = character.ConfidenceTexts[indexQuestion].AnswerList[1].AnswerString;
        }
        else
        {
            indexState = 2;
            indexQuestion = Random.Range(0, character.DaringTexts.Count);
            _interactionText.text = character.DaringTexts[indexQuestion].QuestionString;
            _playerAnswer0.text = character.DaringTexts[indexQuestion].AnswerList[0].AnswerString;
            _playerAnswer1.text = character.DaringTexts[indexQuestion].AnswerList[1].AnswerString;
        }

    }

    /// <summary>
    /// Called on entering a meeting band. A character whose IsAppear is false leaves an empty panel
    /// with both buttons non-interactive.
    /// </summary>
    public void SetPanelCharacterHello(Character character)
    {
        if (character.IsAppear)
        {
            EnabledButtons();
            _interactionFatigue.text = character.FatigueEffect.ToString();
            _interactionText.text = string.Empty;
            _interactionHidden.enabled = true;
            _interactionImage.sprite = _charactersImages[character.Index];
            _interactionImage.enabled = true;
            _playerImage.sprite = _playerSprite;
            // One positive and one negative greeting reply are drawn at random, so both of
            // Balance's hello lists must be non-empty.
            _playerAnswer0.text = Balance._balanceClass.HelloPositiveTextPlayerList[Random.Range(0,Balance._balanceClass.HelloPositiveTextPlayerList.Count)];
            _playerAnswer1.text = Balance._balanceClass.HelloNegativeTextPlayerList[Random.Range(0, Balance._balanceClass.HelloNegativeTextPlayerList.Count)];
        }
        else
        {
            DisenabledButtons();
            _interactionFatigue.text = string.Empty;
            _interactionText.text = string.Empty;
            _interactionHidden.enabled = true;
            _interactionImage.enabled = false;
            _playerAnswer0.text = string.Empty;
            _playerAnswer1.text = string.Empty;

        }
    }

    /// <summary>
    /// Leaves both buttons non-interactive. A building shows a random text from its own list, and
    /// the player's replies come from Balance's shared positive and negative building lists.
    /// </summary>
    public void SetPanelBuilding(Building building)
    {
        DisenabledButtons();
        _interactionImage.enabled = true;
        _interactionFatigue.text = building.FatigueEffect.ToString();
        _interactionHidden.enabled = false;
        _interactionImage.sprite = _buildingsImages[building.Index];
        _interactionText.text = building.BuildingTextList[Random.Range(0, building.BuildingTextList.Count)];
        _playerImage.sprite = _playerSprite;
        _playerAnswer0.text = Balance._balanceClass.AnswerToBuildingPositivePlayer[Random.Range(0, Balance._balanceClass.AnswerToBuildingPositivePlayer.Count)];
        _playerAnswer1.text = Balance._balanceClass.AnswerToBuildingNegativePlayer[Random.Range(0, Balance._balanceClass.AnswerToBuildingNegativePlayer.Count)];
    }

    public void EnabledButtons()
    {
        _button0.interactable = true;
        _button1.interactable = true;

    }

    public void DisenabledButtons()
    {
        _button0.interactable = false;
        _button1.interactable = false;
    }



    /// <summary>
    /// Handles the first button. For meetings it works in two steps: with MeetingAccept false the
    /// click only accepts the greeting, and with it true and Motor stopped it applies AnswerList[0]
    /// of the stored question. For buildings it applies the building as a positive choice when
    /// Motor is stopped.
    /// </summary>
    public void ClickPositive()
    {
        // The path taken depends on the flag InteractionsController set for the current band, not
        // on what the panel shows.
        if (InteractionsController._interactions.FirstMeeting == true || InteractionsController._interactions.SecondMeeting == true || InteractionsController._interactions.ThridMeeting == true)
        {
            if (GameController._gameController.MeetingAccept == false)
            {
                GameController._gameController.MeetingAccept = true;
               
                DisenabledButtons();

            }
            else
            {

                // This guard lets the effect apply once. Stop is cleared right away, so a second
                // click before Motor stops again finds it false and does nothing.
                if (Motor._motor.Stop == true)
                {
                    Motor._motor.Stop = false;
                    _colldier.enabled = false;

                    // indexState and indexQuestion must come from a SetPanelCharacterInteraction
                    // call for the same CharacterActual, or a different answer or an out-of-range
                    // index is used. Any other indexState applies no effect but still resets the
                    // state below.
                    switch (indexState)
                    {
                        case 0:
                            GameController._gameController.InteractionsEffectCharacter(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual].FirstContactTexts[indexQuestion].AnswerList[0], Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
                            break;
                        case 1:
                            GameController._gameController.InteractionsEffectCharacter(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual].ConfidenceTexts[indexQuestion].AnswerList[0], Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
                            break;
                        case 2:
                            GameController._gameController.InteractionsEffectCharacter(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual].DaringTexts[indexQuestion].AnswerList[0], Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
                            break;
                    }
                    StartCoroutine(ReEnableCollider());
                    // Resetting MeetingAccept makes the next meeting start again at the greeting
                    // step.
                    GameController._gameController.MeetingAccept = false;

                    _oneInteraction = true;
                    DisenabledButtons();


                }

                
            }
        }
        else
        {
            if(Motor._motor.Stop == true)
            {
                Motor._motor.Stop = false;

                // The third argument is true only for indices 0 and 3, the house by day and by
                // night.
                if (InteractionsController._interactions.BuildingActual == 0 || InteractionsController._interactions.BuildingActual == 3)
                {
                    GameController._gameController.InteractionsEffectBuilding(Balance._balanceClass.BuildingsBalanceList[InteractionsController._interactions.BuildingActual], true, true);
                }
                else
                {
                    GameController._gameController.InteractionsEffectBuilding(Balance._balanceClass.BuildingsBalanceList[InteractionsController._interactions.BuildingActual], true, false);
                }
                
                _colldier.enabled = false;
                StartCoroutine(ReEnableCollider());
                DisenabledButtons();
            }

        }

    }

    /// <summary>
    /// Mirrors ClickPositive, using AnswerList[1] and passing false as the building choice. In the
    /// greeting step it leaves MeetingAccept false and disables the buttons, so declining does not
    /// move the meeting on to a question.
    /// </summary>
    public void ClickNegative()
    {
        if (InteractionsController._interactions.FirstMeeting == true || InteractionsController._interactions.SecondMeeting == true || InteractionsController._interactions.ThridMeeting == true)
        {
            if (GameController._gameController.MeetingAccept == false)
            {
                GameController._gameController.MeetingAccept = false;
                DisenabledButtons();

            }
            else
            {
                if (Motor._motor.Stop == true)
                {
                    Motor._motor.Stop = false;
                    _colldier.enabled = false;
                    switch (indexState)
                    {
                        case 0:
                            GameController._gameController.InteractionsEffectCharacter(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual].FirstContactTexts[indexQuestion].AnswerList[1], Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
                            break;
                        case 1:
                            GameController._gameController.InteractionsEffectCharacter(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual].ConfidenceTexts[indexQuestion].AnswerList[1], Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
                            break;
                        case 2:
                            GameController._gameController.InteractionsEffectCharacter(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual].DaringTexts[indexQuestion].AnswerList[1], Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
                            break;
                    }
                    StartCoroutine(ReEnableCollider());
                    GameController._gameController.MeetingAccept = false;

                    _oneInteraction = true;
                    DisenabledButtons();



                }
            }


        }
        else
        {

            if (Motor._motor.Stop == true)
            {
                Motor._motor.Stop = false;
                if (InteractionsController._interactions.BuildingActual == 0 || InteractionsController._interactions.BuildingActual == 3)
                {
                    GameController._gameController.InteractionsEffectBuilding(Balance._balanceClass.BuildingsBalanceList[InteractionsController._interactions.BuildingActual], false, true);
                }
                else
                {
                    GameController._gameController.InteractionsEffectBuilding(Balance._balanceClass.BuildingsBalanceList[InteractionsController._interactions.BuildingActual], false, false);
                }

                _colldier.enabled = false;
                StartCoroutine(ReEnableCollider());
                DisenabledButtons();
            }

        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the two-second delay stretches or shrinks with
    /// Time.timeScale.
    /// </summary>
    IEnumerator ReEnableCollider()
    {
        yield return new WaitForSeconds(2f);
        _colldier.enabled = true;
    }
}
