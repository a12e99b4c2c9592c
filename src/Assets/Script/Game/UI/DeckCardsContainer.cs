/*
 * Drives the deck area of the table: the cut joker, the open deck's top card, the closed deck, the
 * finish slot, the glows on both decks and the loaders shown while a pick is pending. OnDeckStart
 * resets these views and starts a chain of three animations (cut joker, open card, deck adjust)
 * that share this object's Animator. Each animation sets its isAnimFinished flag and calls
 * UpdateData, which copies cards from the current GameTableResponse only into views whose
 * animation is done. Blind rummy (GameDetails.blindRummy == 1) shows a card back on the open deck
 * and keeps BtnOpenDeck non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckCardsContainer : BaseGame {

    public Image ImgOpenCard;

    public Image ImgOpenCardContainerBg;

    public Image ImgOpenCardBg;

    public Text TxtOpenCardEmptyDeck;

    public Image ImgOpenCardJokerSign;

    public Image ImgOpenCardHint;

    public Button BtnDiscardedCards; 

    public Image ImgCutJoker;

    public Image ImgCutJokerHint;

    public Image ImgFinishSlot;

    public Image ImgClosedCardContainer;

    public Button BtnClosedDeck;

    public Button BtnOpenDeck;

    public OpenCardAnimation OpenCardAnimationObj;

    public CutJokerAnimation CutJokerAnimationObj;

    public DeckAdjustAnim DeckAdjustAnimObj;

    public Image ImgClosedDeckGlow;

    public Image ImgOpenDeckGlow;

    public Image ImgLoaderClosedDeck;

    public Image ImgLoaderOpenDeck;

    // Use this for initialization
    void Start () {
       
        // Starts with the joker sign and both glows hidden and their animators off;
        // FINISH_PLAYER_TURN turns the glows back on.
        ImgOpenCardJokerSign.gameObject.SetActive(false);

        Animator animatorClosedGlow = ImgClosedDeckGlow.GetComponent<Animator>();
        
        Animator animatorOpenGlow = ImgOpenDeckGlow.GetComponent<Animator>();

        ImgClosedDeckGlow.gameObject.SetActive(false);

        ImgOpenDeckGlow.gameObject.SetActive(false);

        animatorClosedGlow.enabled = false;

        animatorOpenGlow.enabled = false;

    }

    /// <summary>
    /// World-space positions, read from the transforms at the time of the call.
    /// </summary>
    public Vector3 GetClosedDeckCardPosition() {
        return ImgClosedCardContainer.transform.position;
    }

    public Vector3 GetOpenDeckCardPosition() {
        return ImgOpenCard.transform.position;
    }

    public Vector3 GetFinishSlotPosition() {
        return ImgFinishSlot.transform.position;
    }

    /// <summary>
    /// Each part waits for its animation: the cut joker after CutJokerAnimation, the open deck top
    /// after OpenCardAnimation, and the closed deck and finish slot only after both. For example,
    /// when only the cut joker clip has ended, the open deck still shows what OnDeckStart set.
    /// </summary>
    public void UpdateData()
    {
        GameTableResponse gameTableResponse = this.GamePlayObj.GameTableObj.GameTableResponse;

        if (CutJokerAnimationObj.isAnimFinished)
        {

            GameTableResponse.CardModel cutJokerCardModel = gameTableResponse.responsePacket.liveGame.gameCards.cutJoker;

            Set_CutJoker(cutJokerCardModel);

        }

        if (OpenCardAnimationObj.isAnimFinished)
        {

            GameTableResponse.CardModel OpenDeckCardModel = gameTableResponse.responsePacket.liveGame.gameCards.nextCard_In_OpenDeck_Top1;
            
            SetNext_OpenDeck_Card(OpenDeckCardModel);
            
        }

        if (CutJokerAnimationObj.isAnimFinished && OpenCardAnimationObj.isAnimFinished) {

            GameTableResponse.CardModel cardModel = gameTableResponse.responsePacket.liveGame.gameCards.nextCard_In_ClosedDeck;

            GameTableResponse.CardModel finishCardModel = gameTableResponse.responsePacket.liveGame.gameCards.declareCard_By_User.cardModel;

            Set_ClosedDeck_Card(cardModel);

            Set_Finish_Card(finishCardModel); 

        }
    }

    /// <summary>
    /// Returns false only when it is not the first turn and the open deck top is a real card
    /// (non-null suit) that isJoker() reports as a joker. The first turn, an empty top card or a
    /// non-joker all give true.
    /// </summary>
    public  bool CheckJokerValidationToPick()
    {
        GameTableResponse gameTableResponse = this.GamePlayObj.GameTableObj.GameTableResponse;

        GameTableResponse.CardModel cardModel = gameTableResponse.responsePacket.liveGame.gameCards.nextCard_In_OpenDeck_Top1;

        if (!gameTableResponse.responsePacket.liveGame.isFirstTurn && cardModel.suit != null && cardModel.isJoker())
        {
            return false;

        }

        return true;
    }

    public void Set_CutJoker(GameTableResponse.CardModel pCardModel)
    {

        // Both are hidden first, so a card with a null suit leaves the cut joker and its hint
        // hidden.
        ImgCutJokerHint.gameObject.SetActive(false);

        ImgCutJoker.gameObject.SetActive(false);

        if (pCardModel.suit != null )
        {

                ImgCutJoker.sprite = pCardModel.LoadCard();

                ImgCutJoker.gameObject.SetActive(true);

                ImgCutJokerHint.gameObject.SetActive(true);

        }
    }

    public void SetNext_OpenDeck_Card(GameTableResponse.CardModel pCardModel)
    {

        // All three are hidden up front. With a null suit nothing below runs, so the open deck
        // stays hidden while BtnOpenDeck and BtnDiscardedCards keep their previous state.
        ImgOpenCard.gameObject.SetActive(false);

        ImgOpenCardHint.gameObject.SetActive(false);

        ImgOpenCardJokerSign.gameObject.SetActive(false);

        if (pCardModel.suit != null)
        {

            // Blind rummy shows a card back instead of the face and disables picking from the open
            // deck and viewing discarded cards.
            if (GamePlayObj.GameDetails.blindRummy == 1)
            {
                ImgOpenCard.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
                this.BtnOpenDeck.interactable = false;
                this.BtnDiscardedCards.gameObject.SetActive(false);
                this.ImgOpenCardHint.gameObject.SetActive(true);
                this.ImgOpenCardHint.GetComponentInChildren<Text>().text = "BLIND DECK";
            }
            else {
                ImgOpenCard.sprite = pCardModel.LoadCard();
                this.BtnOpenDeck.interactable = true;
                this.BtnDiscardedCards.gameObject.SetActive(true);
                this.ImgOpenCardHint.gameObject.SetActive(true);
                this.ImgOpenCardHint.GetComponentInChildren<Text>().text = "OPEN DECK";
            }

            ImgOpenCard.gameObject.SetActive(true);

            ImgOpenCardContainerBg.color = Color.white;

            ImgOpenCardBg.gameObject.SetActive(true);

            TxtOpenCardEmptyDeck.gameObject.SetActive(true);

            if (pCardModel.isCutJoker)
            {

                ImgOpenCardJokerSign.gameObject.SetActive(true);

            }
            else {

                ImgOpenCardJokerSign.gameObject.SetActive(false);

            }
        }
    }

    public void Set_ClosedDeck_Card(GameTableResponse.CardModel pCardModel)
    {

        // Visible only while the closed deck has a next card (non-null suit).
        ImgClosedCardContainer.gameObject.SetActive(false);

        if (pCardModel.suit != null)
        {

            ImgClosedCardContainer.gameObject.SetActive(true);

        }
    }

    public void Set_Finish_Card(GameTableResponse.CardModel pCardModel)
    {
        
        // The slot is always shown; only its sprite changes.
        ImgFinishSlot.gameObject.SetActive(true);

        if (pCardModel != null && pCardModel.suit != null)
        {
            // The checks run in order, so the local player sees the face on their own turn even if
            // the current player's status is WRONG_SHOW. Others see the face only during a
            // REQUEST_MELD_CARD event while the game status is GameDeclare, and a card back
            // otherwise.
            if (GamePlayObj.PlayerContainerObj.isSelfTurn())
            {
                ImgFinishSlot.sprite = pCardModel.LoadCard();
             
            }
            else if(GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer().playerStatus.Equals("WRONG_SHOW")){
                
                ImgFinishSlot.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            }
            else if (GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("REQUEST_MELD_CARD") && GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus.Equals("GameDeclare"))
            {
                ImgFinishSlot.sprite = pCardModel.LoadCard();
            }
            else
            {
                ImgFinishSlot.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            }


        }
        else {
            // With no declared card, the slot shows the empty finish-card sprite.
            ImgFinishSlot.sprite = KpCommon_Mono_Functions.LoadCard("finish-card");
        }

        ImgFinishSlot.color = Color.white;

    }



    /// <summary>
    /// On the local player's turn this lights the closed deck glow, plus the open deck glow unless
    /// in blind rummy. On anyone else's turn it turns both glows and their animators off.
    /// </summary>
    public void FINISH_PLAYER_TURN()
    {
        if (GamePlayObj.PlayerContainerObj.isSelfTurn())
        {
            if (GamePlayObj.GameDetails.blindRummy == 1)
            {
                ImgClosedDeckGlow.GetComponent<Animator>().enabled = true;

                ImgOpenDeckGlow.GetComponent<Animator>().enabled = false;

                ImgClosedDeckGlow.gameObject.SetActive(true);

                ImgOpenDeckGlow.gameObject.SetActive(false);
            }
            else {
                ImgClosedDeckGlow.GetComponent<Animator>().enabled = true;

                ImgOpenDeckGlow.GetComponent<Animator>().enabled = true;

                ImgClosedDeckGlow.gameObject.SetActive(true);

                ImgOpenDeckGlow.gameObject.SetActive(true);
            }
            
        }
        else {

            Animator animatorClosedGlow = ImgClosedDeckGlow.GetComponent<Animator>();

            Animator animatorOpenGlow = ImgOpenDeckGlow.GetComponent<Animator>();

            ImgClosedDeckGlow.gameObject.SetActive(false);

            ImgOpenDeckGlow.gameObject.SetActive(false);

            animatorClosedGlow.enabled = false;

            animatorOpenGlow.enabled = false;
        }
    }

    public void CARD_PICKED(bool isEXISTING_PLAYER_REJOIN_TABLE)
    {
        // Turns off both glows and their animators; OnDeckStart also calls it to clear them.
        Animator animatorClosedGlow = ImgClosedDeckGlow.GetComponent<Animator>();

        Animator animatorOpenGlow = ImgOpenDeckGlow.GetComponent<Animator>();

        ImgClosedDeckGlow.gameObject.SetActive(false);

        ImgOpenDeckGlow.gameObject.SetActive(false);

        animatorClosedGlow.enabled = false;

        animatorOpenGlow.enabled = false;

    }

    /// <summary>
    /// Only the finish slot sprite is reset here.
    /// </summary>
    public void  Reset() {
        ImgFinishSlot.sprite = KpCommon_Mono_Functions.LoadCard("finish-card");
    }

    /// <summary>
    /// The order matters: views are cleared before StartCutJokerAnim, since UpdateData refills them
    /// only as each animation finishes.
    /// </summary>
    public void OnDeckStart() {

        CARD_PICKED(false);

        if (GamePlayObj.GameDetails.blindRummy == 1)
        {
            ImgOpenCard.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            BtnOpenDeck.interactable = false;
        }
        else {
            // Outside blind mode the empty finish-card sprite occupies the open deck until the
            // open card animation fills it.
            ImgOpenCard.sprite = KpCommon_Mono_Functions.LoadCard("finish-card");
            BtnOpenDeck.interactable = true;
        }
        
        ImgCutJoker.gameObject.SetActive(false);

        ImgCutJokerHint.gameObject.SetActive(false);

        ImgOpenCard.gameObject.SetActive(true);

        ImgOpenCardHint.gameObject.SetActive(false);

        ImgOpenCardJokerSign.gameObject.SetActive(false);

        // The container stays transparent, and the background and empty-deck text stay hidden,
        // until SetNext_OpenDeck_Card restores them.
        ImgOpenCardContainerBg.color = Color.clear;

        ImgOpenCardBg.gameObject.SetActive(false);

        TxtOpenCardEmptyDeck.gameObject.SetActive(false);

        BtnDiscardedCards.gameObject.SetActive(false);
        

        CutJokerAnimationObj.StartCutJokerAnim();
    }

    public void ShowLoaderOnDeck(bool isPickedFromClosedDeck)
    {


        if (isPickedFromClosedDeck)
        {
            ImgLoaderClosedDeck.gameObject.SetActive(true);

            ImgLoaderOpenDeck.gameObject.SetActive(false);
        }
        else
        {
            ImgLoaderClosedDeck.gameObject.SetActive(false);

            ImgLoaderOpenDeck.gameObject.SetActive(true);
        }

        // Cancelling first restarts the 5-second timeout on each call instead of stacking alerts.
        // Invoke finds the method by name, so the string must match ShowLoaderTimeOutAlert.
        CancelInvoke("ShowLoaderTimeOutAlert");

        Invoke("ShowLoaderTimeOutAlert", 5.00f);
    }

    public void HideLoaderDeck()
    {

        ImgLoaderClosedDeck.gameObject.SetActive(false);

        ImgLoaderOpenDeck.gameObject.SetActive(false);

        // Cancelling here keeps the alert from appearing if the loaders are hidden within 5
        // seconds.
        CancelInvoke("ShowLoaderTimeOutAlert");
    }

    private void ShowLoaderTimeOutAlert()
    {
        // The alert is parented to the popup canvas. The first button hides it and asks
        // KpServerManager to reconnect; the second only hides it.
        AlertView alertView = KpCommon_Mono_Functions.CreateAlert(GamePlayObj.Canvas_For_PopupContainerObj.transform);

        alertView.Show("Refersh", "Cancel", "It seems that you not connected to server, refresh table please...", () => {

            alertView.Hide();

            KpServerManager.Instance.ConnectToServer();

        }, () => {

            alertView.Hide();

        });
    }

   
    
}
