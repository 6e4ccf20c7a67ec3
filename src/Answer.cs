/*
 * Holds one answer option: its text plus two integer bounds for love and two for fun. All are set
 * in the Unity inspector and exposed only through getters.
 */
using System;
using UnityEngine;

[Serializable]
public class Answer

{
    [Header("Answer")]
    [SerializeField] private string _answerString;
    [Header("Values")]
    [SerializeField] private int _loveInterval0;
    [SerializeField] private int _loveInterval1;
    [SerializeField] private int _funInterval0;
    [SerializeField] private int _funInterval1;

    public int LoveInterval0 { get => _loveInterval0; }
    public int LoveInterval1 { get => _loveInterval1; }
    public int FunInterval0 { get => _funInterval0; }
    public int FunInterval1 { get => _funInterval1; }
    public string AnswerString { get => _answerString; }
    
}
