/*
 * Reacts to 2D trigger entries. An "Edificio" collider stops movement and enables the building
 * buttons. An "Encuentro" collider opens the current character's interaction panel.
 */
using UnityEngine;

public class CollisionController : MonoBehaviour
{
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Edificio")
        {
            PanelView._panelView.EnabledButtons();
            Motor._motor.Stop = true;
        }

        // All three conditions must hold: the tag matches, a meeting has been accepted and the
        // one-interaction flag is still set.
        if (col.gameObject.tag == "Encuentro" && GameController._gameController.MeetingAccept && PanelView._panelView.OneInteraction)
        {
            Debug.Log("ENTRO AL COLLIDER");
            // The flag is cleared first, so a repeated trigger cannot reopen the panel until it is
            // set back to true.
            PanelView._panelView.OneInteraction = false;
            Motor._motor.Stop = true;
            PanelView._panelView.SetPanelCharacterInteraction(Balance._balanceClass.CharacterBalanceList[InteractionsController._interactions.CharacterActual]);
        }
    }
}
