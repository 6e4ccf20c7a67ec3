/*
 * Acts as a scene-wide store of inspector data: character and building definitions, plus positive
 * and negative player lines for greetings and for replies to buildings. Awake puts the instance in
 * a static field so other scripts can read it through Balance._balanceClass. For example,
 * CollisionController indexes CharacterBalanceList with InteractionsController's current character
 * number, so that number must stay below the list's count.
 */
using System.Collections.Generic;
using UnityEngine;

public class Balance : MonoBehaviour
{
    [Header("Balance Character List")]
    [SerializeField]
    private List<Character> _characterBalanceList;

    [Header("Balance Buildings List")]
    [SerializeField]
    private List<Building> _buildingsBalanceList;

    [Header("Hello Text Player")]
    [SerializeField]
    private List<string> _helloPositiveTextPlayerList;
    [SerializeField]
    private List<string> _helloNegativeTextPlayerList;

    [Header("Answer To Building")]
    [SerializeField]
    private List<string> _answerToBuildingPositivePlayer;
    [SerializeField]
    private List<string> _answerToBuildingNegativePlayer;

    /// <summary>
    /// This is set only in Awake. Reads made before this object's Awake runs see null, and a second
    /// Balance in the scene would overwrite the first.
    /// </summary>
    public static Balance _balanceClass;

    /// <summary>
    /// These setters swap the whole list reference, so every reader that goes through the static
    /// instance sees the new list.
    /// </summary>
    public List<string> HelloPositiveTextPlayerList { get => _helloPositiveTextPlayerList; set => _helloPositiveTextPlayerList = value; }
    public List<string> HelloNegativeTextPlayerList { get => _helloNegativeTextPlayerList; set => _helloNegativeTextPlayerList = value; }
    public List<Character> CharacterBalanceList { get => _characterBalanceList; set => _characterBalanceList = value; }
    public List<Building> BuildingsBalanceList { get => _buildingsBalanceList; set => _buildingsBalanceList = value; }
    public List<string> AnswerToBuildingPositivePlayer { get => _answerToBuildingPositivePlayer; set => _answerToBuildingPositivePlayer = value; }
    public List<string> AnswerToBuildingNegativePlayer { get => _answerToBuildingNegativePlayer; set => _answerToBuildingNegativePlayer = value; }
    private void Awake()
    {
        _balanceClass = this;
    }

}
