using UnityEngine;

/// --> Last step of the deal animation chain (cut joker -> open card -> deck adjust -> card distribution)
/// Plays "CardDistributionAnim" on its own Animator ; the clip's end event calls CardDistributionAnimFinished ,
/// which shows the dealt hand (unless the self player is out of the deal) and refreshes the buttons
public class CardDistributionAnim : MonoBehaviour {

    public CardsContainer CardsContainerObj;

    Animator animator;

    /// <summary>
    /// Without an Animator no clip event arrives. The finish then runs at once, so the buttons
    /// still get refreshed.
    /// </summary>
    public void StartCardDistributionAnim()
    {
        animator = gameObject.GetComponent<Animator>();

        //the hand appears once the cards are dealt
        CardsContainerObj.UserCardsContainerObj.Hide(false);

        if (animator != null)
        {
            animator.enabled = true;

            animator.Play(KpConstants.AnimationState.CardDistributionAnim, 0, 0);
        }
        else
        {
            CardDistributionAnimFinished();
        }
    }

    public void CardDistributionAnimFinished()
    {
        if (animator != null)
        {
            animator.enabled = false;
        }

        GameTableResponse.PlayerModel selfPlayerModel = CardsContainerObj.GamePlayObj.GameTableObj.GameTableResponse.Get_Self_PlayerModel();

        // The hand shows only while the self player is still in the deal. No self model leaves it
        // hidden too.
        if (selfPlayerModel != null &&
            !selfPlayerModel.playerStatus.Equals("DROP") &&
            !selfPlayerModel.playerStatus.Equals("MIDDLE_DROP") &&
            !selfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            CardsContainerObj.UserCardsContainerObj.Show();
        }

        // The buttons are refreshed in every case.
        CardsContainerObj.GamePlayObj.buttonStats.SetButtonStates();
    }
}
