/*
 * Shows the player's stats in the top panel: money and day as plain numbers, and love, fun and
 * fatigue as a value out of ten. PlayerStats calls SetTextPanelTop after each stat update, passing
 * the day from GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTopView : MonoBehaviour
{

    [SerializeField]
    private Text _textMoney;
    [SerializeField]
    private Text _textFatigue;
    [SerializeField]
    private Text _textFun;
    [SerializeField]
    private Text _textLove;
    [SerializeField]
    private Text _textDay;


    public static PanelTopView _panelTopView;

    void Awake()
    {
        _panelTopView = this;
    }


    void Update()
    {

    }

    public void SetTextPanelTop(float money, float fatigue, float fun, float love, int day)
    {
        _textMoney.text = money.ToString();
        _textLove.text = love.ToString() + "/10";
        _textFun.text = fun.ToString() + "/10";
        _textFatigue.text = fatigue.ToString() + "/10";
        _textDay.text = day.ToString();

    }
}
