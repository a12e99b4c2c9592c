/*
 * Plays the cut-joker flip on the deck container's shared Animator and then hands over to the
 * open-card animation. StartCutJokerAnim clears the finished flags of all three deck animations so
 * UpdateData shows nothing early. The 90 handler swaps in the cut joker's face, and the end
 * handler sets the flag, refreshes the deck and starts OpenCardAnimation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutJokerAnimation : MonoBehaviour {

    public bool isAnimFinished = false;

    public Image ImgCutJokerAnim;

    public DeckCardsContainer DeckCardsContainerObj;

    Animator animator;
    // Use this for initialization
    void Start () {
        animator = DeckCardsContainerObj.gameObject.GetComponent<Animator>();
        animator.enabled = false;

    }

    public void StartCutJokerAnim() {
        isAnimFinished = false;

        DeckCardsContainerObj.OpenCardAnimationObj.isAnimFinished = false;

        DeckCardsContainerObj.DeckAdjustAnimObj.isAnimFinished = false;
        
        animator = DeckCardsContainerObj.gameObject.GetComponent<Animator>();

        isAnimFinished = false;

        if (animator != null) {
            
            animator.enabled = true;
            
            animator.Play("CutJokerMoveRightRotate", 0, 0);

        }
    }

    public void CutJokerMoveRightRotate_90_Finished() {
        
        GameTableResponse.CardModel cardModel = DeckCardsContainerObj.GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameCards.cutJoker;
        
        ImgCutJokerAnim.sprite = cardModel.LoadCard();

    }

    public void CutJokerMoveRightRotateFinished() {

        if (animator != null) {

            animator.enabled = false;

        }

        // Set before UpdateData so the cut joker image is refreshed. The open card is not
        // refreshed yet, because its flag was cleared at the start.
        isAnimFinished = true;

        DeckCardsContainerObj.UpdateData();
        
        DeckCardsContainerObj.OpenCardAnimationObj.StartOpenCardAnim();
        
    }

}
