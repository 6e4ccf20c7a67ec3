/*
 * Switches the scene between day and night by swapping building sprites, the background tint, the
 * sun or moon and the cloud or stars sprites, and by showing characters chosen at random from the
 * shared balance list. It also runs a fade of a full-screen image to dark and back. Awake stores
 * the instance in a static field so other code can reach it. SetCharacterSprites first rerolls
 * every character's appearance through AppearCharacters, then maps balance entries 0 to 2 by day,
 * or 3 to 5 by night, onto the three character renderers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class WorldView : MonoBehaviour

{

    /// <summary>
    /// Must hold at least six sprites: indices 0 to 2 are the day buildings and 3 to 5 the night
    /// ones, feeding building renderers 0 to 2 in that order.
    /// </summary>
    [Header("Sprites Buildings")][SerializeField] private List<Sprite> _buildingSpriteList;
    [Header("List Sprite Renderer Buildings")][SerializeField] List<SpriteRenderer> _buildingRenderers;
    /// <summary>
    /// Three renderers shared by day and night: slot i shows balance entry i by day and entry i
    /// plus three by night.
    /// </summary>
    [Header("List Sprite Renderer Characters")][SerializeField] List<SpriteRenderer> _charactersRenderers;


    [Header("Background Sprites")][SerializeField] Sprite _cloud;
    [SerializeField] Sprite _sun;
    [SerializeField] Sprite _moon;
    [SerializeField] Sprite _stars;
    [SerializeField] SpriteRenderer _cloudOrStarsRenderer;
    [SerializeField] SpriteRenderer _sunOrMoonRenderer;
    [SerializeField] SpriteRenderer _backGroundRenderer;
    [SerializeField] Image _fade;

    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake overwrites it.
    /// </summary>
    public static WorldView _worldView;

    void Awake()
    {
        _worldView = this;
       
    }

    void Update()
    {

    }

    public void FadeInOut()
    {
        Debug.Log("Ini Fade");
        // With ini 1, final 0 and half a second per pass, the overlay goes dark and then clears
        // again.
        StartCoroutine(FadeOut(1f, 0f, 0.5f, Time.time));
    }


    public void AppearCharacters()
    {
       foreach (Character character in Balance._balanceClass.CharacterBalanceList)
       {
            // The integer Random.Range excludes its upper bound, so the roll is 1 to 100. A
            // PercentageAppear of 30 shows the character on rolls 1 to 30, a 30 percent chance; 0
            // never shows it and 100 or more always does.
            if(character.PercentageAppear >= Random.Range(1, 101))
            {
                character.IsAppear = true;
            }
            else
            {
                character.IsAppear = false;
            }
       }
    }

    public void SetCharacterSprites(bool night)
    {
        // Rolls again on every call, so each switch draws a fresh set of characters; all entries
        // are flagged, not only the three used now.
        AppearCharacters();
        if (night)
        {

            // Needs at least six balance entries, and each shown entry needs a non-empty
            // DifferentSpriteList. The exclusive upper bound lets Random.Range reach every sprite
            // index.
            if (Balance._balanceClass.CharacterBalanceList[3].IsAppear)
            {
                _charactersRenderers[0].gameObject.SetActive(true);
                _charactersRenderers[0].sprite = Balance._balanceClass.CharacterBalanceList[3].DifferentSpriteList[Random.Range(0, Balance._balanceClass.CharacterBalanceList[3].DifferentSpriteList.Count)];
              

            }
            else
            {
                // A hidden renderer keeps its old sprite; only its active flag changes.
                _charactersRenderers[0].gameObject.SetActive(false);
            }


            if (Balance._balanceClass.CharacterBalanceList[4].IsAppear)
            {
                _charactersRenderers[1].gameObject.SetActive(true);
                _charactersRenderers[1].sprite = Balance._balanceClass.CharacterBalanceList[4].DifferentSpriteList[Random.Range(0, Balance._balanceClass.CharacterBalanceList[4].DifferentSpriteList.Count)];
            }
            else
            {
                _charactersRenderers[1].gameObject.SetActive(false);
            }


            if (Balance._balanceClass.CharacterBalanceList[5].IsAppear)
            {
                _charactersRenderers[2].gameObject.SetActive(true);
                _charactersRenderers[2].sprite = Balance._balanceClass.CharacterBalanceList[5].DifferentSpriteList[Random.Range(0, Balance._balanceClass.CharacterBalanceList[5].DifferentSpriteList.Count)];
            }
            else
            {
                _charactersRenderers[2].gameObject.SetActive(false);
            }

        }
        else if (!night)
        {
            // By day, entries 0 to 2 fill the same three slots in order.
            if(Balance._balanceClass.CharacterBalanceList[0].IsAppear)
            {
                _charactersRenderers[0].gameObject.SetActive(true);
                _charactersRenderers[0].sprite = Balance._balanceClass.CharacterBalanceList[0].DifferentSpriteList[Random.Range(0, Balance._balanceClass.CharacterBalanceList[0].DifferentSpriteList.Count)];
            }
            else
            {
                _charactersRenderers[0].gameObject.SetActive(false);
            }

            if(Balance._balanceClass.CharacterBalanceList[1].IsAppear)
            {
                _charactersRenderers[1].gameObject.SetActive(true);
                _charactersRenderers[1].sprite = Balance._balanceClass.CharacterBalanceList[1].DifferentSpriteList[Random.Range(0, Balance._balanceClass.CharacterBalanceList[1].DifferentSpriteList.Count)];
            }
            else
            {
                _charactersRenderers[1].gameObject.SetActive(false);
            }

            if(Balance._balanceClass.CharacterBalanceList[2].IsAppear)
            {
                _charactersRenderers[2].gameObject.SetActive(true);
                _charactersRenderers[2].sprite = Balance._balanceClass.CharacterBalanceList[2].DifferentSpriteList[Random.Range(0, Balance._balanceClass.CharacterBalanceList[2].DifferentSpriteList.Count)];
            }
            else
            {
                _charactersRenderers[2].gameObject.SetActive(false);
            }
            


           
        }
    }
    /// <summary>
    /// Needs at least three building renderers and six building sprites.
    /// </summary>
    public void SetBuildingsSprites(bool night)
    { 

        if (night)
        {
            _buildingRenderers[0].sprite = _buildingSpriteList[3];
            _buildingRenderers[1].sprite = _buildingSpriteList[4];
            _buildingRenderers[2].sprite = _buildingSpriteList[5];
        }
        else
        {
            _buildingRenderers[0].sprite = _buildingSpriteList[0];
            _buildingRenderers[1].sprite = _buildingSpriteList[1];
            _buildingRenderers[2].sprite = _buildingSpriteList[2];
        }
    }

    public void SetBackGround(bool night)
    {
        if(night)
        {
            // A SpriteRenderer's color multiplies its sprite, so black darkens the background
            // fully and white shows it unchanged.
            _backGroundRenderer.color = Color.black;
            _sunOrMoonRenderer.sprite = _moon;
            _cloudOrStarsRenderer.sprite = _stars;
            // The CloudMotor on the cloud or stars object is turned off at night and back on by
            // day. The object must carry that component, since the result is used without a null
            // check.
            _cloudOrStarsRenderer.gameObject.GetComponent<CloudMotor>().enabled = false;
        }
        else
        {
            _cloudOrStarsRenderer.gameObject.GetComponent<CloudMotor>().enabled = true;
            _backGroundRenderer.color = Color.white;
            _sunOrMoonRenderer.sprite = _sun;
            _cloudOrStarsRenderer.sprite = _cloud;
        }
    }

    /// <summary>
    /// Runs two passes of about duration seconds each, both timed from startTime. The first pass
    /// gives final as the start value and ini minus final as the change. The second swaps them.
    /// From FadeInOut (1, 0, 0.5) the alpha goes 0 to 1 and back to 0, about one second in all.
    /// </summary>
    public IEnumerator FadeOut(float ini, float final, float duration, float startTime)
    {
        // Because the test is >=, the loop can still run one step after the elapsed time has
        // passed duration.
        while (duration >= Time.time - startTime)
        {
            // Starts at final with a change of ini minus final; from FadeInOut that is 0 rising to
            // 1 over the duration.
            _fade.color = new Color(0, 0, 0, (float)EasingCurves.Evaluate(EasingCurves.Curve.QuadEaseInOut, Time.time - startTime, final, ini - final, duration));
            Debug.Log(_fade.color.a);
            // Steps on the fixed update tick, but the elapsed time is read from Time.time on each
            // pass, so the curve follows scene time rather than the step count.
            yield return new WaitForFixedUpdate();
        }
        // Restarts the clock for the second pass; without this the elapsed time would already
        // exceed the duration and the second loop would be skipped.
        startTime = Time.time;

        while (duration >= Time.time - startTime)
        {
            // Starts at ini with a change of final minus ini; from FadeInOut that is 1 falling
            // back to 0.
            _fade.color = new Color(0, 0, 0, (float)EasingCurves.Evaluate(EasingCurves.Curve.QuadEaseInOut, Time.time - startTime, ini, final - ini, duration));
            Debug.Log(_fade.color.a);
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSeconds(0);

    }


}
