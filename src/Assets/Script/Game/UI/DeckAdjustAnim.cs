/*
 * Last step of the deck intro: plays the DeckAdujst clip on the shared Animator. On finishing it
 * disables the Animator, then either puts a card back on the open deck in blind rummy or starts
 * dealing through CardDistributionAnimObj.
 */
using UnityEngine;

public class DeckAdjustAnim : MonoBehaviour {

    public bool isAnimFinished = false;

    public DeckCardsContainer DeckCardsContainerObj;

    Animator animator;
    // Use this for initialization
    void Start()
    {
        animator = DeckCardsContainerObj.gameObject.GetComponent<Animator>();
    }

    public void StartDeckAdjustAnim()
    {
        animator = DeckCardsContainerObj.gameObject.GetComponent<Animator>();
        isAnimFinished = false;

        if (animator != null)
        {
            
            animator.enabled = true;
            animator.Play("DeckAdujst", 0, 0);
        }
    }

    public void DeckAdjustFinished()
    {
        if (animator != null)
        {
            animator.enabled = false;
        }

        isAnimFinished = true;
        // Only blindRummy == 1 counts as blind; any other value starts the deal.
        if (DeckCardsContainerObj.GamePlayObj.GameDetails.blindRummy == 1)
        {
            DeckCardsContainerObj.ImgOpenCard.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
        }
        else {
            DeckCardsContainerObj.GamePlayObj.CardsContainerObj.CardDistributionAnimObj.StartCardDistributionAnim();
        }
        
    }
}
