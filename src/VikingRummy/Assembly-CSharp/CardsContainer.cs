/*
 * Drives the local player's card table from the client side: it sends pick, discard, declare and
 * card-group requests to the server, and it reacts to server events by animating cards between the
 * decks, the seats and the hand. Outgoing actions are gated by two flags, turn and IsCardPicked,
 * and by IsEventLock, which blocks repeated sends until a server reply or a 10-second scheduled
 * release clears it. The discarded card and its screen position are stored when a request is sent
 * and read later, when the server's FINISH_PLAYER_TURN or REQUEST_MELD_CARD arrives, as the start
 * point of the discard animation. Each receive handler reads the shared GameTableResponse, so that
 * response must already hold the new state before the handler runs. Whether the hand is shown or
 * hidden follows the self player's status in every handler that checks it.
 */
using Sfs2X.Entities.Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardsContainer : BaseGame
{
    public CutForSeatContainer CutForSeatContainerObj;
    public DeckCardsContainer DeckCardsContainerObj;
    public UserCardsContainer UserCardsContainerObj;
    public CardPickDiscardAnim CardPickDiscardAnimObj;
    public ColliderCell NewGroupObj;
    public ColliderCell FinishSlotObj;
    public ColliderCell DiscardSlotObj;
    public GameObject gameObjectMeldCard;
    public Text tvMeldCardMessage;
    public Button BtnSendMeldCards;
    public CardDistributionAnim CardDistributionAnimObj;
    /// <summary>
    /// Blocks a second pick or discard request while one is in flight. It is set when a request is
    /// sent and cleared by CARD_PICKED, FINISH_PLAYER_TURN or MELD_CARD_RECEIVED, or by the
    /// 10-second scheduled callback if no reply clears it first.
    /// </summary>
    private bool IsEventLock = false;
    /// <summary>
    /// Screen position of the card last sent as a discard, captured before the card is hidden. It
    /// is the animation start point when the event player is this client.
    /// </summary>
    private Vector3 DiscardedCardPosition;
    /// <summary>
    /// Card whose model is serialized into FINISH_PLAYER_TURN. It is destroyed by
    /// UpdateDataOn_DeckCardAnim_Finished once the discard or declare animation ends.
    /// </summary>
    private Card DiscardedCard;
    /// <summary>
    /// True from this client's own CARD_PICKED until the turn finishes. Together with turn it
    /// decides whether picking (false) or discarding (true) is allowed.
    /// </summary>
    public bool IsCardPicked = false;
    /// <summary>
    /// True while the server's turn player or pick event is this client. It is set by ToggleTurn,
    /// CARD_PICKED and REQUEST_MELD_CARD.
    /// </summary>
    public bool turn = false;

    /// <summary>
    /// Tells the server which deck the player picked from. The reply arrives through CARD_PICKED.
    /// </summary>
    private void Send_CARD_PICKED(bool isPickedFromClosedDeck)
    {
        ISFSObject data = new SFSObject();
        data.PutBool("IS_CARD_PICKED_FROM_CLOSED_DECK", isPickedFromClosedDeck);
        GamePlayObj.SendServerRequest("CARD_PICKED", data);
    }

    /// <summary>
    /// DiscardedCard must be assigned before this is called, because its model is serialized here
    /// as the discarded card.
    /// </summary>
    private void Send_FINISH_PLAYER_TURN(bool isDeclared)
    {
        ISFSObject data = new SFSObject();
        data.PutBool("IS_DECLARE", isDeclared);
        data.PutText("DISCARDED_CARD_BY_USER", DiscardedCard.cardModel.ToJson(DiscardedCard.cardModel));
        GamePlayObj.SendServerRequest("FINISH_PLAYER_TURN", data);
    }

    /// <summary>
    /// Sends the hand's meld groups only when they hold exactly 13 cards. With 12 or 14 cards
    /// nothing is sent and no message is shown, so a caller sees no difference between sent and
    /// skipped.
    /// </summary>
    public void Send_GROUP_CARD(string pEventType)
    {
        ISFSObject data = new SFSObject();
        List<GameTableResponse.CardModel> cards = UserCardsContainerObj.GetMeldGroupCards();

        if (cards.Count == 13)
        {
            GameTableResponse.InHandCardList inHandCardList = new GameTableResponse.InHandCardList();
            inHandCardList.inHandCardList = cards;
            data.PutText("CARD_GROUPS", inHandCardList.ToJson(inHandCardList));
            GamePlayObj.SendServerRequest(pEventType, data);
        }
    }

    /// <summary>
    /// Handles a click on either deck. A pick is requested only when it is this client's turn, no
    /// card has been picked yet and no request is pending. Otherwise a one-second hint says to
    /// discard (already picked on this turn) or to wait (not this client's turn).
    /// </summary>
    public void Deck_Button_Clicked(bool isClosedDeckClicked)
    {
        if (IsValidToPickCard())
        {
            if (!IsEventLock)
            {
                IsEventLock = true;
                // Safety release of the lock. If the server never answers CARD_PICKED, picking
                // becomes possible again after 10.
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 10, delegate (KpCommon_Mono_Functions obj)
                {
                    Destroy(obj);
                    IsEventLock = false;
                });

                bool isValidToPickFromDeck = false;
                if (isClosedDeckClicked)
                {
                    isValidToPickFromDeck = true;
                }
                else if (DeckCardsContainerObj.CheckJokerValidationToPick())
                {
                    isValidToPickFromDeck = true;
                }
                else
                {
                    GamePlayObj.InfoMsgObj.Show_With_Msg("Joker can't be picked");
                    KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
                    {
                        Destroy(obj);
                        GamePlayObj.InfoMsgObj.Hide(false);
                    });
                    // The lock is released at once because no request was sent. The 10-second
                    // release scheduled above still runs later and only sets the flag false again.
                    IsEventLock = false;
                }
                if (isValidToPickFromDeck)
                {
                    // Shows a loader on the clicked deck until CARD_PICKED hides it.
                    DeckCardsContainerObj.ShowLoaderOnDeck(isClosedDeckClicked);
                    Send_CARD_PICKED(isClosedDeckClicked);
                }
            }
        }
        else
        {
            if (IsCardPicked && turn)
            {
                GamePlayObj.InfoMsgObj.Show_With_Msg("Please discard your card");
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
                {
                    Destroy(obj);
                    GamePlayObj.InfoMsgObj.Hide(false);
                });
            }
            else
            {
                GamePlayObj.InfoMsgObj.Show_With_Msg("Please wait for your turn");
                KpSoundManager.Instance.Play_AS_Wait_For_Turn();
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
                {
                    Destroy(obj);
                    GamePlayObj.InfoMsgObj.Hide(false);
                });
            }
        }
    }

    /// <summary>
    /// Sends the selected card as a discard, or as a declare when pIsDeclared is true. The declare
    /// path first asks for confirmation. Turn ownership is checked again inside the confirmation
    /// callback because the turn may pass while the dialog is open. Both paths need at least one
    /// object tagged CARD_SELECTED and use the first one found.
    /// </summary>
    public void FinishCard(bool pIsDeclared)
    {
        if (IsValidToFinishCard())
        {
            if (!IsEventLock)
            {
                if (pIsDeclared)
                {
                    AlertView alertView = KpCommon_Mono_Functions.CreateAlert(GamePlayObj.
                                                                    Canvas_For_PopupContainerObj.transform);
                    alertView.
                        Show("Yes", "Cancel",
                        "Are you sure you want to finish this game?", () =>
                        {
                            // The lock is taken only after the player confirms, so cancelling
                            // leaves picking and discarding available.
                            IsEventLock = true;
                            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 10, delegate (KpCommon_Mono_Functions obj)
                            {
                                Destroy(obj);
                                IsEventLock = false;
                            });
                            if (GamePlayObj.PlayerContainerObj.isSelfTurn())
                            {
                                Card SelectedCard = GameObject.FindGameObjectsWithTag("CARD_SELECTED")[0].GetComponent<Card>();
                                // The order matters: the card and its position are stored before
                                // the request is built, and the card is hidden only afterwards, so
                                // the later discard animation starts where the card was.
                                DiscardedCard = SelectedCard;
                                DiscardedCardPosition = SelectedCard.GetCardPosition();
                                Send_FINISH_PLAYER_TURN(pIsDeclared);
                                KpCommon_Mono_Functions.Hide(SelectedCard.gameObject, true);
                                // Empty groups are disabled after a 0.1 delay, giving the hide
                                // time to take effect before the groups are checked.
                                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.1f, delegate (KpCommon_Mono_Functions obj)
                                {
                                    Destroy(obj);
                                    UserCardsContainerObj.DisableEmptyCardGroups();
                                });
                                // Re-sends the grouping after the discard so the server has the
                                // current arrangement. The 13-card rule in Send_GROUP_CARD decides
                                // whether it is actually sent.
                                GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
                            }
                            else
                            {
                                GamePlayObj.InfoMsgObj.
                                Show_With_Msg("Your turn has been over! Try on next turn.");
                                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
                                {
                                    Destroy(obj);
                                    GamePlayObj.InfoMsgObj.Hide(false);
                                });
                            }


                        }, () =>
                        {
                            alertView.Hide(true);
                        });
                }
                else
                {
                    // Plain discard with no confirmation. It follows the same sequence as the
                    // confirmed declare: lock, store the card and its position, send, hide, then
                    // regroup.
                    IsEventLock = true;
                    KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 10, delegate (KpCommon_Mono_Functions obj)
                    {
                        Destroy(obj);
                        IsEventLock = false;
                    });
                    Card SelectedCard = GameObject.FindGameObjectsWithTag("CARD_SELECTED")[0].GetComponent<Card>();
                    DiscardedCard = SelectedCard;
                    DiscardedCardPosition = SelectedCard.GetCardPosition();
                    Send_FINISH_PLAYER_TURN(pIsDeclared);
                    KpCommon_Mono_Functions.Hide(SelectedCard.gameObject, true);
                    KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.1f, delegate (KpCommon_Mono_Functions obj)
                    {
                        Destroy(obj);
                        UserCardsContainerObj.DisableEmptyCardGroups();
                    });
                    GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
                }
            }
        }
    }

    /// <summary>
    /// Declare triggered by dropping a card on the finish slot. It always asks for confirmation and
    /// always sends IS_DECLARE as true, whatever card was dropped.
    /// </summary>
    public void FinishDragCard(Card card)
    {
        if (IsValidToFinishCard())
        {
            if (!IsEventLock)
            {
                AlertView alertView = KpCommon_Mono_Functions.CreateAlert(GamePlayObj.
                                                                    Canvas_For_PopupContainerObj.transform);
                alertView.
                    Show("Yes", "Cancel",
                    "Are you sure you want to finish this game?", () =>
                    {
                        IsEventLock = true;
                        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 10, delegate (KpCommon_Mono_Functions obj)
                        {
                            Destroy(obj);
                            IsEventLock = false;
                        });
                        if (GamePlayObj.PlayerContainerObj.isSelfTurn())
                        {
                            // The finish slot takes on the dropped card's face image, so the slot
                            // shows the declared card before the server replies.
                            FinishSlotObj.cardColliderBg.sprite = card.BtnCard.GetComponent<Image>().sprite;
                            // The joker overlay on the slot shows for one second only for a cut
                            // joker in a "Practice" game. In every other case it is turned off.
                            if (card.cardModel.isCutJoker)
                            {
                                if (KpGlobalData.GameType.Equals("Practice"))
                                {
                                    FinishSlotObj.cardColliderJoker.gameObject.SetActive(true);
                                    KpCommon_Mono_Functions.ExecuteAfterTime(FinishSlotObj.cardColliderJoker.gameObject, 1, delegate (KpCommon_Mono_Functions obj)
                                    {
                                        Destroy(obj);
                                        FinishSlotObj.cardColliderJoker.gameObject.SetActive(false);
                                    });
                                }
                                else
                                {
                                    FinishSlotObj.cardColliderJoker.gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                FinishSlotObj.cardColliderJoker.gameObject.SetActive(false);
                            }
                            DiscardedCard = card;
                            DiscardedCardPosition = card.GetCardPosition();
                            Send_FINISH_PLAYER_TURN(true);
                            KpCommon_Mono_Functions.Hide(card.gameObject, true);
                            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.1f, delegate (KpCommon_Mono_Functions obj)
                            {
                                Destroy(obj);
                                UserCardsContainerObj.DisableEmptyCardGroups();
                            });
                            GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
                        }
                        else
                        {
                            GamePlayObj.InfoMsgObj.
                            Show_With_Msg("Your turn has been over! Try on next turn.");
                            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
                            {
                                Destroy(obj);
                                GamePlayObj.InfoMsgObj.Hide(false);
                            });
                        }


                    }, () =>
                    {
                        alertView.Hide(true);
                    });
            }
        }
    }

    /// <summary>
    /// Discard triggered by dropping a card on the discard slot. It needs no confirmation and sends
    /// IS_DECLARE false.
    /// </summary>
    public void DiscardDragCard(Card card)
    {
        if (IsValidToFinishCard())
        {
            if (!IsEventLock)
            {
                IsEventLock = true;
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 10, delegate (KpCommon_Mono_Functions obj)
                {
                    Destroy(obj);
                    IsEventLock = false;
                });
                DiscardedCard = card;
                DiscardedCardPosition = card.GetCardPosition();
                Send_FINISH_PLAYER_TURN(false);
                KpCommon_Mono_Functions.Hide(card.gameObject, true);
                // Unlike the button paths, empty groups are disabled at once here, right after the
                // hide, with no 0.1 delay.
                UserCardsContainerObj.DisableEmptyCardGroups();
                GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
            }
        }
    }

    public void CreateNewGroup(Card card)
    {
        UserCardsContainerObj.CreateNewGroup(card);
    }

    /// <summary>
    /// Hides the hand and submits the current groups as the meld. Nothing is sent unless the groups
    /// total 13 cards.
    /// </summary>
    public void MeldCard()
    {
        UserCardsContainerObj.Hide(false);
        Send_GROUP_CARD("REQUEST_MELD_CARD");
    }

    /******************************Receive Methods *********************************/
    public void UpdateTableCallback()
    {

    }

    public void TAKE_SEAT()
    {

    }

    public void WAITING_FOR_PLAYER()
    {

    }

    public void WAITING_FOR_GAME()
    {

    }

    /// <summary>
    /// Starts the cut-for-seat phase from a clean table: Reset runs first, then the cut animation
    /// plays while the deck stays hidden.
    /// </summary>
    public void CUT_FOR_SEAT()
    {
        Reset();
        CutForSeatContainerObj.Show();
        CutForSeatContainerObj.PlayAnimation();
        DeckCardsContainerObj.Hide(false);
    }

    /// <summary>
    /// Rebuilds the table for a new deal. The hand stays hidden when the self player has status
    /// DROP, MIDDLE_DROP or WRONG_SHOW. The deck's start routine runs one second after the data
    /// refresh.
    /// </summary>
    public void DEALING(bool isRejoin)
    {
        Reset();
        UserCardsContainerObj.DisableEmptyCardGroups();
        Show();
        CutForSeatContainerObj.Hide(false);
        DeckCardsContainerObj.Show();

        GameTableResponse.PlayerModel selfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                        .responsePacket.tableChairList.GetSelfChairModel().player;

        if (selfPlayerModel.playerStatus.Equals("DROP") ||
            selfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            selfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            UserCardsContainerObj.Hide(false);
        }

        UserCardsContainerObj.UpdateData();

        DeckCardsContainerObj.UpdateData();

        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
        {
            Destroy(obj);
            DeckCardsContainerObj.OnDeckStart();
        });
    }

    /// <summary>
    /// Handles the end of any player's turn. It clears the pick and lock flags, shows the hand
    /// unless the self player has dropped or made a wrong show, and animates the discarded card
    /// from the player to the open deck. It then recomputes turn, and after 1.5 the deck container
    /// runs its own turn-end handling.
    /// </summary>
    public void FINISH_PLAYER_TURN()
    {
        IsCardPicked = false;
        IsEventLock = false;
        DeckCardsContainerObj.Show();
        GameTableResponse.PlayerModel SelfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                                .responsePacket.tableChairList.GetSelfChairModel().player;
        if (SelfPlayerModel.playerStatus.Equals("DROP") ||
            SelfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            SelfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            UserCardsContainerObj.Hide(false);
        }
        else
        {
            UserCardsContainerObj.Show();
        }
        string SelfRecord_Id = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        GameTableResponse.PlayerModel EventPlayerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer();
        GameTableResponse.UserCard discardedUserCard = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameCards.discardedCard_By_User;
        // With no discarded card model there is no animation, so
        // UpdateDataOn_DeckCardAnim_Finished does not run and DiscardedCard stays alive.
        if (discardedUserCard.cardModel != null)
        {

            Card TargetCard = Card.Create();
            KpCommon_Mono_Functions.Hide(CardPickDiscardAnimObj.gameObject, false);

            TargetCard.SetCardModel(discardedUserCard.cardModel);

            // In blind rummy (blindRummy == 1) the moving card shows the card back instead of its
            // face.
            if (GamePlayObj.GameDetails.blindRummy == 1)
            {
                CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            }
            else
            {
                CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = TargetCard.BtnCardUp.GetComponent<Image>().sprite;
            }

            Vector3 startPos;
            // For this client's own discard, the animation starts from the stored card position.
            // For any other player it starts from that player's seat.
            if (EventPlayerModel.userDetails.access_token.Equals(SelfRecord_Id))
            {
                startPos = DiscardedCardPosition;
            }
            else
            {
                startPos = GamePlayObj.PlayerContainerObj.GetPlayerByRecordId(EventPlayerModel.userDetails.access_token).GetPosition();
            }
            Vector3 endPos = DeckCardsContainerObj.GetOpenDeckCardPosition();
            CardPickDiscardAnimObj.Start_CardMove_Anim(startPos, endPos, () =>
            {
                // Once the card reaches the open deck, the temporary card and DiscardedCard are
                // destroyed and the groups are re-validated.
                UpdateDataOn_DeckCardAnim_Finished(TargetCard);
            });
        }
        ToggleTurn();

        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1.5f, delegate (KpCommon_Mono_Functions obj)
        {
            Destroy(obj);
            DeckCardsContainerObj.FINISH_PLAYER_TURN();
        });
    }

    public void PLAYER_EXTRA_TIME()
    {
        ToggleTurn();
    }

    /// <summary>
    /// Sets turn by comparing the turn player's access_token with the self access_token. For
    /// example, when the turn player's token equals the self token, turn becomes true and
    /// IsValidToPickCard can then succeed.
    /// </summary>
    public void ToggleTurn()
    {
        string SelfRecord_Id = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        GameTableResponse.PlayerModel TurnPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                                .responsePacket.tableChairList.GetTurnPlayer();
        if (TurnPlayerModel.userDetails.access_token.Equals(SelfRecord_Id))
        {
            turn = true;
        }
        else
        {
            turn = false;
        }
    }

    public void GAME_RESULT()
    {

    }

    /// <summary>
    /// Handles a player's meld submission. It clears the lock and pick flags and refreshes deck and
    /// hand visibility. Outside "PlayerTurn", a self player who already sent a meld has this whole
    /// container hidden; otherwise the meld panel is shown.
    /// </summary>
    public void MELD_CARD_RECEIVED()
    {
        IsEventLock = false;
        IsCardPicked = false;
        DeckCardsContainerObj.Show();


        GameTableResponse.PlayerModel SelfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                                .responsePacket.tableChairList.GetSelfChairModel().player;
        if (SelfPlayerModel.playerStatus.Equals("DROP") ||
            SelfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            SelfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            UserCardsContainerObj.Hide(false);
        }
        else
        {
            UserCardsContainerObj.Show();
        }
        string SelfRecord_Id = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        GameTableResponse.PlayerModel EventPlayerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer();

        GameTableResponse.PlayerModel SelfPlayerByRecordId = GamePlayObj.GameTableObj.GameTableResponse
                                                        .responsePacket.tableChairList.FindPlayerByRecordId(SelfRecord_Id);
        if (!GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus
                                                    .Equals("PlayerTurn"))
        {

            if (SelfPlayerByRecordId.isMeldCardReceived)
            {
                Hide(false);
            }
            else
            {
                ShowMeldCards();
            }
        }
    }

    public void POOL_GAME_SCORE_BOARD()
    {

    }

    public void LEAVE_TABLE()
    {

    }

    public void PLAYER_REMOVED()
    {

    }

    /// <summary>
    /// Restores state after this client rejoins. CARD_PICKED(true) is replayed only when this
    /// client is both the event player and the turn player, the server records a picked card with a
    /// suit belonging to this client, the game is in "PlayerTurn", and the last event is not one of
    /// the three meld events. That is the picked-but-not-yet-discarded case.
    /// </summary>
    public void EXISTING_PLAYER_REJOIN_TABLE()
    {
        FinishSlotObj.cardColliderJoker.gameObject.SetActive(false);
        GameTableResponse.PlayerModel EventPlayerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer();
        if (EventPlayerModel != null && EventPlayerModel.userDetails != null && EventPlayerModel.userDetails.access_token
                                                                .Equals(KpGlobalData.Get_Self_RecordId()))
        {
            GameTableResponse.UserCard pickedUserCard = GamePlayObj.GameTableObj.GameTableResponse
                                                 .responsePacket.liveGame.gameCards.pickedCard_By_User;
            if (EventPlayerModel.turn && pickedUserCard != null && pickedUserCard.cardModel != null && pickedUserCard.cardModel.suit != null &&
                pickedUserCard.recordId != null &&
                pickedUserCard.recordId.Equals(KpGlobalData.Get_Self_RecordId()) &&
                GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus != null &&
                GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus
                .Equals("PlayerTurn") && 
                !GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.eventType
                .Equals("REQUEST_MELD_CARD") && 
                !GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.eventType
                .Equals("MELD_CARD_RECEIVED") &&
                !GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.eventType
                .Equals("MELD_CARD_DECLARE"))
            {
                CARD_PICKED(true);
            }
        }
    }

    /// <summary>
    /// Handles a pick by any player. For another player, a temporary card animates from the chosen
    /// deck to that player's seat and is destroyed on arrival, and turn and IsCardPicked become
    /// false. For this client, both flags become true and the card animates into the hand. The deck
    /// container gets the event last in both cases.
    /// </summary>
    public void CARD_PICKED(bool isEXISTING_PLAYER_REJOIN_TABLE)
    {
        IsEventLock = false;
        DeckCardsContainerObj.Show();
        DeckCardsContainerObj.HideLoaderDeck();
        GameTableResponse.PlayerModel SelfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                        .responsePacket.tableChairList.GetSelfChairModel().player;
        if (SelfPlayerModel.playerStatus.Equals("DROP") ||
            SelfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            SelfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            UserCardsContainerObj.Hide(false);
        }
        else
        {
            UserCardsContainerObj.Show();
        }
        GameTableResponse.UserCard pickedUserCard = GamePlayObj.GameTableObj.GameTableResponse
                                            .responsePacket.liveGame.gameCards.pickedCard_By_User;
        // The seat position is looked up before branching, so the picker's recordId must map to a
        // seated player even when the picker is this client.
        Vector3 endPos = GamePlayObj.PlayerContainerObj.GetPlayerByRecordId(pickedUserCard.recordId).GetPosition();
        //For Other User
        if (!pickedUserCard.recordId.Equals(KpGlobalData.PlayerInfoData.responsePacket.access_token))
        {
            CardPickDiscardAnimObj.isSelfPickCard = false;
            Card TargetCard = Card.Create();
            TargetCard.SetCardModel(pickedUserCard.cardModel);
            KpCommon_Mono_Functions.Show(CardPickDiscardAnimObj.gameObject);
            if (pickedUserCard.isPickedFromClosedDeck) //For Closed Deck
            {
                // A closed-deck pick by another player shows only the card back, so the picked
                // card is not revealed.
                CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
               
                CardPickDiscardAnimObj.Start_CardMove_Anim(DeckCardsContainerObj.GetClosedDeckCardPosition(), endPos, () =>
                {
                    //For Closed Deck
                    if (TargetCard != null)
                    {
                        TargetCard.gameObject.transform.SetParent(null);
                        Destroy(TargetCard.gameObject);
                    }
                });
            }
            else //For Open Deck
            {
                CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = TargetCard.BtnCard.GetComponent<Image>().sprite;
                // For an open-deck pick, the open deck's top is replaced with the server's next
                // card before the animation starts, so the deck shows the new top while the picked
                // card moves away.
                DeckCardsContainerObj.SetNext_OpenDeck_Card(GamePlayObj.GameTableObj.GameTableResponse
                                                .responsePacket.liveGame.gameCards.nextCard_In_OpenDeck_Top1);
                CardPickDiscardAnimObj.Start_CardMove_Anim(DeckCardsContainerObj.GetOpenDeckCardPosition(), endPos, () =>
                {
                    //For Open Deck
                    if (TargetCard != null)
                    {
                        TargetCard.gameObject.transform.SetParent(null);
                        Destroy(TargetCard.gameObject);
                    }
                });
            }
            turn = false;
            IsCardPicked = false;
        }
        else
        {
            turn = true;
            IsCardPicked = true;
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.5f, delegate (KpCommon_Mono_Functions obj)
            {
                Destroy(obj);
                UserCardsContainerObj.DisableEmptyCardGroups();
            });
            CardPickAnimation(pickedUserCard.isPickedFromClosedDeck, isEXISTING_PLAYER_REJOIN_TABLE);
        }
        DeckCardsContainerObj.CARD_PICKED(isEXISTING_PLAYER_REJOIN_TABLE);
    }

    /// <summary>
    /// Animates this client's picked card from the chosen deck to the last card group and adds it
    /// there on arrival. The card is created from pickedCard_By_User in the server response, so
    /// that entry must be filled.
    /// </summary>
    public void CardPickAnimation(bool isPickedFromClosedDeck, bool isEXISTING_PLAYER_REJOIN_TABLE)
    {
        CardPickDiscardAnimObj.isSelfPickCard = true;
        Vector3 endPos = UserCardsContainerObj.Get_CardPosition_At_LastCardGroup();
        GameTableResponse.CardModel pickedCardModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket
                                                                    .liveGame.gameCards.pickedCard_By_User.cardModel;
        if (isPickedFromClosedDeck) //For Closed Deck
        {
            Card TargetCard = Card.Create();
            TargetCard.SetCardModel(pickedCardModel);
            CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = KpCommon_Mono_Functions.LoadCard("card-bg");
            CardPickDiscardAnimObj.Start_CardMove_Anim(DeckCardsContainerObj.GetClosedDeckCardPosition(), endPos, () =>
            {
                //For Closed Deck
                DiscardedCard = TargetCard;
                DiscardedCardPosition = TargetCard.GetCardPosition();
                CardGroupContainer cardGroup = UserCardsContainerObj.Get_LastCardGroup();
                TargetCard.tag = "CARD_NOT_SELECTED";
                cardGroup.Add_Card(TargetCard);
            });
        }
        else //For Open Deck
        {
            Card TargetCard = Card.Create();
            TargetCard.SetCardModel(pickedCardModel);
            CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = TargetCard.BtnCard.GetComponent<Image>().sprite;
            DeckCardsContainerObj.SetNext_OpenDeck_Card(GamePlayObj.GameTableObj.GameTableResponse
                                            .responsePacket.liveGame.gameCards.nextCard_In_OpenDeck_Top1);
            CardPickDiscardAnimObj.Start_CardMove_Anim(DeckCardsContainerObj.GetOpenDeckCardPosition(), endPos, () =>
            {
                //For Open Deck
                DiscardedCard = TargetCard;
                DiscardedCardPosition = TargetCard.GetCardPosition();
                CardGroupContainer cardGroup = UserCardsContainerObj.Get_LastCardGroup();
                TargetCard.tag = "CARD_NOT_SELECTED";
                cardGroup.Add_Card(TargetCard);
            });
        }
    }

    /// <summary>
    /// Refreshes the deck after a drop. The hand is left unchanged here.
    /// </summary>
    public void DROP()
    {
        DeckCardsContainerObj.Show();
        DeckCardsContainerObj.UpdateData();
    }

    /// <summary>
    /// Handles a declare. In "PlayerTurn", the declared card animates from the declarer (this
    /// client's stored position, or another player's seat) to the finish slot, and turn is
    /// recomputed. Afterwards the meld panel opens for the declarer during "PlayerTurn". In other
    /// states it opens for any player who has not yet sent a meld; a player who has sent one has
    /// this container hidden.
    /// </summary>
    public void REQUEST_MELD_CARD()
    {
        DeckCardsContainerObj.Show();
        DeckCardsContainerObj.UpdateData();
        GameTableResponse.PlayerModel SelfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                        .responsePacket.tableChairList.GetSelfChairModel().player;
        if (SelfPlayerModel.playerStatus.Equals("DROP") ||
            SelfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            SelfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            UserCardsContainerObj.Hide(false);
        }
        else
        {
            UserCardsContainerObj.Show();
        }
        string SelfRecord_Id = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        GameTableResponse.PlayerModel EventPlayerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer();
        GameTableResponse.PlayerModel SelfPlayerByRecordId = GamePlayObj.GameTableObj.GameTableResponse
                                                        .responsePacket.tableChairList.FindPlayerByRecordId(SelfRecord_Id);
        string gameStatus = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus;
        if (gameStatus.Equals("PlayerTurn"))
        {
            KpCommon_Mono_Functions.Show(CardPickDiscardAnimObj.gameObject);
            GameTableResponse.UserCard declaredUserCard = GamePlayObj.GameTableObj.GameTableResponse
                                                .responsePacket.liveGame.gameCards.declareCard_By_User;

            Card TargetCard = Card.Create();
            // Without a declared card model there is no animation, so the cleanup and the regroup
            // send that run in the callback are skipped.
            if (declaredUserCard.cardModel != null)
            {
                TargetCard.SetCardModel(declaredUserCard.cardModel);
                CardPickDiscardAnimObj.ImgCard_For_Anim.sprite = TargetCard.BtnCardUp.GetComponent<Image>().sprite;
                Vector3 startPos;
                if (EventPlayerModel.userDetails.access_token.Equals(SelfRecord_Id))
                {
                    startPos = DiscardedCardPosition;
                }
                else
                {
                    startPos = GamePlayObj.PlayerContainerObj.GetPlayerByRecordId(EventPlayerModel.userDetails.access_token).GetPosition();
                }

                Vector3 endPos = DeckCardsContainerObj.GetFinishSlotPosition();
                CardPickDiscardAnimObj.Start_CardMove_Anim(startPos, endPos, () =>
                {
                    UpdateDataOn_DeckCardAnim_Finished(TargetCard);

                    // Only the declarer re-sends its groups, and only after the card reaches the
                    // finish slot and the discarded card has been destroyed.
                    if (EventPlayerModel.userDetails.access_token.Equals(SelfRecord_Id))
                    {
                        GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
                    }
                });
            }
            if (GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetTurnPlayer().userDetails.access_token.Equals(SelfRecord_Id))
            {
                turn = true;
            }
            else
            {
                turn = false;
            }
        }


        if (gameStatus.Equals("PlayerTurn"))
        {
            if (EventPlayerModel.userDetails.access_token.Equals(SelfRecord_Id))
            {
                ShowMeldCards();
            }
        }
        else
        {
            if (SelfPlayerByRecordId.isMeldCardReceived)
            {
                Hide(false);
            }
            else
            {
                ShowMeldCards();
            }
        }
    }

    public void GROUP_IN_HAND_CARDS()
    {

    }

    public void MANUAL_REQUEST_FOR_TABLE_DATA()
    {

    }

    public void TOGGLE_AUTO_PLAY()
    {

    }

    public void DECK_RE_SHUFFLE()
    {

    }

    public void MELD_CARD_DECLARE()
    {
    }

    public void PLAYER_DISCONNECTED()
    {

    }

    /// <summary>
    /// Truth table: a pick is allowed only when turn is true and IsCardPicked is false. For
    /// example, turn true and IsCardPicked false gives true, and the player may pick.
    /// </summary>
    public bool IsValidToPickCard()
    {
        if (!IsCardPicked && turn)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The complement of the pick rule on the picked flag: a finish is allowed only when turn and
    /// IsCardPicked are both true. Once a turn-finishing event clears IsCardPicked, this returns
    /// false again.
    /// </summary>
    public bool IsValidToFinishCard()
    {
        if (IsCardPicked && turn)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Final step of the discard and declare animations. It refreshes the deck, clears
    /// IsCardPicked, destroys the temporary animation card and DiscardedCard, and re-validates the
    /// groups.
    /// </summary>
    private void UpdateDataOn_DeckCardAnim_Finished(Card pCard)
    {
        DeckCardsContainerObj.UpdateData();
        IsCardPicked = false;
        if (pCard != null)
        {
            // The card is unparented before Destroy because Unity destroys objects only at the end
            // of the frame. Detaching first keeps the card out of its group when
            // DisableEmptyCardGroups runs on the next line.
            pCard.gameObject.transform.SetParent(null);
            Destroy(pCard.gameObject);
            UserCardsContainerObj.DisableEmptyCardGroups();
        }
        if (DiscardedCard != null)
        {
            DiscardedCard.gameObject.transform.SetParent(null);
            Destroy(DiscardedCard.gameObject);
            UserCardsContainerObj.DisableEmptyCardGroups();
        }
        UserCardsContainerObj.ValidateAllCardGroups();
    }

    /// <summary>
    /// Opens the meld panel for a player still in the game. The text depends on who declared. If
    /// the validating player is the self user, they are asked to group and declare. If it is
    /// someone else, that player's name is shown in upper case. If no validating player is found,
    /// the message stays empty.
    /// </summary>
    private void ShowMeldCards()
    {
        DeckCardsContainerObj.Show();
        GameTableResponse.PlayerModel SelfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse
                                        .responsePacket.tableChairList.GetSelfChairModel().player;
        if (SelfPlayerModel.playerStatus.Equals("DROP") ||
            SelfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            SelfPlayerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            UserCardsContainerObj.Hide(false);
        }
        else
        {
            UserCardsContainerObj.Show();
        }
        if (GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.Check_If_Player_Is_In_Game(
                                            KpGlobalData.Get_Self_RecordId()))
        {
            // The panel is hidden before its text is set and shown again afterwards.
            KpCommon_Mono_Functions.Hide(gameObjectMeldCard, false);
            GameTableResponse.PlayerModel tempDeclarePlayer = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetValidateByPlayer();
            string message = "";
            if (tempDeclarePlayer != null && tempDeclarePlayer.userDetails.username.Equals(KpGlobalData.PlayerInfoData.responsePacket.username))
            {
                message = "Please group your cards and declare.";
            }
            else if (tempDeclarePlayer != null)
            {
                message = tempDeclarePlayer.userDetails.username.ToUpper() + " has declared. Please group your cards and declare.";
            }
            tvMeldCardMessage.text = message;
            KpCommon_Mono_Functions.Show(gameObjectMeldCard);
        }
    }

    /// <summary>
    /// Returns the table to its starting look: this container visible, the joker overlays, the move
    /// animation and the meld panel hidden, and the cut-for-seat, deck and hand containers reset.
    /// CUT_FOR_SEAT and DEALING call it first, before building their own state.
    /// </summary>
    public void Reset()
    {
        Show();
        KpCommon_Mono_Functions.Hide(NewGroupObj.cardColliderJoker.gameObject, false);
        if (FinishSlotObj != null)
        {
            KpCommon_Mono_Functions.Hide(FinishSlotObj.cardColliderJoker.gameObject, false);
        }


        KpCommon_Mono_Functions.Hide(CardPickDiscardAnimObj.gameObject, false);
        KpCommon_Mono_Functions.Hide(gameObjectMeldCard, false);
        CutForSeatContainerObj.Reset();
        DeckCardsContainerObj.Reset();
        UserCardsContainerObj.Reset();
    }

    /// <summary>
    /// Empty per-frame hook. All updates here are event-driven.
    /// </summary>
    private void Update()
    {

    }
}
