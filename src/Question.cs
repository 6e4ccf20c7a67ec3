/*
 * Serializable data for one question: its text and its list of answers, both editable in the
 * inspector. PanelView reads AnswerList[0] and AnswerList[1] as the player's two replies.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]

public class Question
{
    [Header("Texto")]
    [SerializeField]
    private string _questionString;
    [Header("Answer List")]
    [SerializeField]
    private List<Answer> _answerList;


    public List<Answer> AnswerList { get => _answerList; }
    public string QuestionString {  get => _questionString; set => _questionString = value; }
}
