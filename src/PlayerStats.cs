/*
 * Holds the player's money, fatigue, love and fun, and applies the effect of an answered character
 * or a visited building to them. Money, Love and Fun raise events when their value changes.
 * Handlers subscribed in Start show a particle effect for two seconds, and changes to money or fun
 * also show the new value as text. After each update, love, fun and fatigue are capped at 10 and
 * PanelTopView is refreshed. isDied reports death to GameController once fun, love or money falls
 * to zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{
    /// <summary>
    /// Serialized starting values, set in the inspector.
    /// </summary>
    [SerializeField]
    private float _money;
    [SerializeField]
    private float _fatigue;
    [SerializeField]
    private float _love;
    [SerializeField]
    private float _fun;
    [SerializeField]
    private ParticleSystem _funEffect;
    [SerializeField]
    private ParticleSystem _loveEffect;
    [SerializeField]
    private ParticleSystem _moneyEffect;
    [SerializeField]
    private GameObject _textEffect;

    private float _funDiference;
    private float _loveDiference;

    public static PlayerStats _playerStats;


    public event System.Action OnMoneyChange;
    public event System.Action OnLoveChange;
    public event System.Action OnFunChange;
    public event System.Action<float> OnValueChange;

    /// <summary>
    /// Handlers run before _money is assigned, so a handler that reads Money still sees the old
    /// amount; Love and Fun assign first.
    /// </summary>
    public float Money
    {
        get { return _money; }
        set
        {
            
            if (value != _money)
            {
                if(OnMoneyChange != null)
                {
                    OnMoneyChange();
                }
                if(OnValueChange != null)
                {
                    OnValueChange(value); 
                }
                _money = value;

                
            }
                
                
        }
    }

    /// <summary>
    /// Fatigue raises no event.
    /// </summary>
    public float Fatigue { get => _fatigue; set => _fatigue = value; }
    public float Love
    {
        get
        {
            return _love;
        }
        set
        {
            // Assigning the current value raises nothing.
            if (value != _love)
            {
                _love = value;
                if (OnLoveChange != null)
                {
                    OnLoveChange();
                }
            }
        }
    }
    public float Fun
    {
        get { return _fun; }
        set
        {
            if (value != _fun)
            {
                _fun = value;
                // Fun raises OnValueChange before OnFunChange, so the text effect starts before
                // the particles.
                if(OnValueChange != null)
                {
                    OnValueChange(value);
                }
                if (OnFunChange != null)
                {
                    OnFunChange();
                }
                

            }
        }
    }
    public float FunDiference { get => _funDiference; set => _funDiference = value; }
    public float LoveDiference { get => _loveDiference; set => _loveDiference = value; }

    void Awake()
    {
        _playerStats = this;
    }

    /// <summary>
    /// Because subscription happens in Start, a change made before Start runs shows no effect.
    /// OnDestroy removes the same four handlers.
    /// </summary>
    void Start()
    {
        OnFunChange += EffectFun;
        OnLoveChange += EffectLove;
        OnMoneyChange += EffectMoney;
        OnValueChange += EffectText;
    }

    private void OnDestroy()
    {
        OnFunChange -= EffectFun;
        OnLoveChange -= EffectLove;
        OnMoneyChange -= EffectMoney;
        OnValueChange -= EffectText;
    }
    void EffectFun()
    {
        print("Entro al evento");
        StartCoroutine(EffectParticles(_funEffect, 2));
    }

    /// <summary>
    /// Overloaded name: this one-argument version matches OnValueChange and starts the
    /// three-argument coroutine.
    /// </summary>
    void EffectText(float value)
    {
        StartCoroutine(EffectText(_textEffect, 2, value));
    }

    /// <summary>
    /// Shows the new absolute value, not the change, for duration seconds.
    /// </summary>
    public IEnumerator EffectText(GameObject textEffect, float duration, float value)
    {
        print("HOLA JODER");
        textEffect.SetActive(true);
        textEffect.GetComponent<Text>().text = value.ToString();
        yield return new WaitForSeconds(duration);
        textEffect.SetActive(false);
    }



    void EffectLove()
    {
        StartCoroutine(EffectParticles(_loveEffect, 2));
    }

    void EffectMoney()
    {
        print("Entro al money");
        StartCoroutine(EffectParticles(_moneyEffect, 2));
    }

    /// <summary>
    /// Activates the particle object for duration seconds, then hides it again.
    /// </summary>
    public IEnumerator EffectParticles(ParticleSystem particles, float duration)
    {
        print("HOLA JODER");
        particles.gameObject.SetActive(true);
        yield return new WaitForSeconds(duration);
        particles.gameObject.SetActive(false);
    }



    /// <summary>
    /// Love and fun change by a random amount drawn from the answer's intervals, and money and
    /// fatigue by the character's fixed effects. Each cap writes the field after the setter, so
    /// events fire with the uncapped sum. With love at 9 and a roll of 3, OnLoveChange fires at 12,
    /// then _love becomes 10 with no further event. No lower floor is applied.
    /// </summary>
    public void GetEffectCharacter(Answer answer, Character character)
    {
        Love = _love + CalcLove(answer);
        if (_love > 10)
        {
            _love = 10;
        }

        Fun = _fun + CalcFun(answer);
        if (_fun > 10)
        {
            _fun = 10;
        }
        Money = _money + character.MoneyEffect;
        Fatigue = _fatigue + character.FatigueEffect;
        if (_fatigue > 10)
        {
            _fatigue = 10;
        }
        PanelTopView._panelTopView.SetTextPanelTop(Money, Fatigue, Fun, Love, GameController._gameController.Day);
        // This count decides the question tier in PanelView.SetPanelCharacterInteraction.
        character.NumbersInteractions++;
    }

    /// <summary>
    /// Same update as GetEffectCharacter, but with the building's fixed effects and no random part.
    /// No interaction count changes.
    /// </summary>
    public void GetEffectBuilding(Building building)
    {
        Love = _love + building.LoveEffect;
        if (_love > 10)
        {
            _love = 10;
        }

        Fun = _fun + building.FunEffect;
        if (_fun > 10)
        {
            _fun = 10;
        }
        Money = _money + building.MoneyEffect;
        Fatigue = _fatigue + building.FatigueEffect;
        if (_fatigue > 10)
        {
            _fatigue = 10;
        }

        PanelTopView._panelTopView.SetTextPanelTop(Money, Fatigue, Fun, Love, GameController._gameController.Day);
    }

    public void isDied()
    {
        // Fatigue takes no part in this check.
        if (_fun <= 0 || _love <= 0 || _money <= 0)
        {
            GameController._gameController.Died();
        }
    }

    /// <summary>
    /// Integer Random.Range excludes the upper bound: FunInterval0 of -2 and FunInterval1 of 3 give
    /// a value from -2 to 2.
    /// </summary>
    public int CalcFun(Answer answer)
    {
        return Random.Range(answer.FunInterval0, answer.FunInterval1);
    }

    public int CalcLove(Answer answer)
    {
        // Same exclusive range as CalcFun; these two prints log the bounds to the console.
        print(answer.LoveInterval0);
        print(answer.LoveInterval1);
        return Random.Range(answer.LoveInterval0, answer.LoveInterval1);
    }

}
