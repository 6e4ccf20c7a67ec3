/*
 * Describes one encounter character. It holds inspector-set fatigue and money effects, an
 * appearance percentage, three lists of Question entries grouped as first-contact, confidence and
 * daring texts, two int interval values and a list of sprites. Balance keeps these records in
 * CharacterBalanceList, and CollisionController passes the current one to PanelView when an
 * encounter starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Character

{
    /// <summary>
    /// This is serialized for the inspector only, because no property exposes it.
    /// </summary>
    [SerializeField] private string name;
    [Header("Static Attributes")]
    [SerializeField]
    private float _fatigueEffect;
    [SerializeField]
    private float _moneyEffect;
    [SerializeField]
    private int _percentageAppear;

    [Header("Character Texts")]
    [SerializeField]
    private List<Question> _firstContactTexts;
    [SerializeField]
    private List<Question> _confidenceTexts;
    [SerializeField]
    private List<Question> _daringTexts;

    [Header("Friendship Intervals")]
    [SerializeField]
    private int _intervalConfidece;
    [SerializeField]
    private int _intervalDaring;

    [Header("Differents Sprites")]
    [SerializeField]
    private List<Sprite> _differentSpriteList;

    [Header("Number List")]
    [SerializeField]
    private int _index;
    /// <summary>
    /// These two fields have no SerializeField, so the inspector never sets them and they start at
    /// 0 and false whenever the object is created.
    /// </summary>
    private int _numbersInteractions;
    private bool _isAppear;

    public bool IsAppear { get => _isAppear; set => _isAppear = value; }
    /// <summary>
    /// The value is stored as an int but returned as a float, so 30 comes back as 30f. It has no
    /// setter, unlike most properties here.
    /// </summary>
    public float PercentageAppear { get => _percentageAppear; }
    public float FatigueEffect { get => _fatigueEffect; set => _fatigueEffect = value; }
    public float MoneyEffect { get => _moneyEffect; set => _moneyEffect = value; }
    public int NumbersInteractions { get => _numbersInteractions; set => _numbersInteractions = value; }
    /// <summary>
    /// The name is spelled IntervalConfidece, matching its field, and any code that reads it must
    /// use that exact spelling.
    /// </summary>
    public int IntervalConfidece { get => _intervalConfidece; set => _intervalConfidece = value; }
    public int IntervalDaring { get => _intervalDaring; set => _intervalDaring = value; }
    public int Index { get => _index; set => _index = value; }

    public List<Question> FirstContactTexts { get => _firstContactTexts; set => _firstContactTexts = value; }
    public List<Question> ConfidenceTexts { get => _confidenceTexts; set => _confidenceTexts = value; }
    public List<Question> DaringTexts { get => _daringTexts; set => _daringTexts = value; }
    public List<Sprite> DifferentSpriteList { get => _differentSpriteList; set => _differentSpriteList = value; }
}
