/*
 * Second step of the deck intro, started by CutJokerAnimation: flips the open deck's top card on
 * the shared Animator, then marks itself finished, refreshes the deck and starts DeckAdjustAnim.
 * The card back shows until the 90 handler loads the real face.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenCardAnimation : MonoBehaviour {

    public bool isAnimFinished = false;

    public Image ImgOpenCardAnim;

    public DeckCardsContainer DeckCardsContainerObj;

    Animator animator;
    // Use this for initialization
    void Start()
    {

        animator = DeckCardsContainerObj.gameObject.GetComponent<Animator>();
    }

    public void StartOpenCardAnim()
    {
        // Blind rummy skips the clip and finishes at once, so the flag is still set, UpdateData
        // runs with both flags true and the deck adjust still starts.
        if (DeckCardsContainerObj.GamePlayObj.GameDetails.blindRummy == 1)
        {
            OpenCardMoveRightRotateFinished();
        }
        else
        {
            animator = DeckCardsContainerObj.gameObject.GetComponent<Animator>();

            isAnimFinished = false;
            
            if (animator != null)
            {

                animator.enabled = true;

                animator.Play("OpenCardMoveRightRotate", 0, 0);

                ImgOpenCardAnim.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            }
        }
       
    }

    public void OpenCardMoveRightRotate_90_Finished()
    {
        
        GameTableResponse.CardModel cardModel = DeckCardsContainerObj.GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameCards.nextCard_In_OpenDeck_Top1;
        
        // A null top card leaves the card back in place.
        if (cardModel != null) {

            if (DeckCardsContainerObj.GamePlayObj.GameDetails.blindRummy == 1)
            {
                ImgOpenCardAnim.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            }
            else {
                ImgOpenCardAnim.sprite = cardModel.LoadCard();
            }
            
        }

    }

    public void OpenCardMoveRightRotateFinished()
    {

        if (animator != null)
        {

            animator.enabled = false;

        }

        // With the cut joker flag already set, UpdateData now also fills the closed deck and the
        // finish slot.
        isAnimFinished = true;

        DeckCardsContainerObj.UpdateData();
        
        DeckCardsContainerObj.DeckAdjustAnimObj.StartDeckAdjustAnim();

    }
}
