/*
 * Describes one building as a serializable record of effects on fatigue, days, money, fun and
 * love, with its texts and an index. GameController passes it to PlayerStats.GetEffectBuilding. On
 * a positive house interaction, GameController also adds DayEffect to the day count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Building

{
    /// <summary>
    /// This is serialized for the inspector only, because no property exposes it.
    /// </summary>
    [SerializeField] private string name;
    [SerializeField]
    private float _fatigueEffect;
    [SerializeField]
    private int _dayEffect;
    [SerializeField]
    private float _moneyEffect;
    [SerializeField]
    private float _funEffect;
    [SerializeField]
    private float _loveEffect;
    [SerializeField]
    private List<string> _buildingTextList;
    [SerializeField]
    private int _index;

    public float FatigueEffect { get => _fatigueEffect; set => _fatigueEffect = value; }
    public float MoneyEffect { get => _moneyEffect; set => _moneyEffect = value; }
    public float FunEffect { get => _funEffect; set => _funEffect = value; }
    public float LoveEffect { get => _loveEffect; set => _loveEffect = value; }
    public int Index { get => _index; set => _index = value; }
    public List<string> BuildingTextList { get => _buildingTextList; set => _buildingTextList = value; }
    public int DayEffect { get => _dayEffect; set => _dayEffect = value; }
}
