/*
 * Drives one rummy table screen. Start resets the card and player containers, picks header icons,
 * wires every table button (through confirmation alerts or a connectivity check), and fills the
 * header and balance. Start also runs again after a table switch. Outgoing table events go through
 * the SendServerRequest overloads. Server replies come into UpdateTableCallback, which stores the
 * response on GameTableObj before sending it to that object's handler for the event, then
 * refreshes button states after a short delay. The rejoin and manual-split callbacks are stored on
 * the shared server manager, so only the most recently started instance receives them.
 */
using System;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : KpBaseMono
{
    /// <summary>
    /// Called with this instance when the table must be closed: after an error reply or after
    /// removal from the game.
    /// </summary>
    public Action<GamePlay> LeaveCallback;
    /// <summary>
    /// Read by Start, the header and balance setup, and the switch, rejoin and split requests to
    /// choose the game type and sub type.
    /// </summary>
    public GameListResponse.ResponsePacket GameDetails;
    public bool IsSelected;
    /// <summary>
    /// Sent with drop, switch, rejoin and split requests; SwitchTableCallback replaces it with the
    /// new table's id.
    /// </summary>
    public string TableId;
    public string GameId;
    public ButtonStats buttonStats;
    public Button BtnLeaveTable;
    public Button BtnUserDiscardedCards;
    public Button BtnOpenLeftDrawer;
    public GameObject TopBarObj;

    public InfoMsg InfoMsgObj;
    public GameTableEventHandler GameTableObj;
    public PlayerContainer PlayerContainerObj;
    public CardsContainer CardsContainerObj;
    public Canvas Canvas_For_PopupContainerObj;

    public Text TxtTableId;
    public Text TxtRound;
    public Text TxtBalance;
    public Text TxtGameType;
    public Text TextGameTypeDescription;
    public Text TxtTrophyAmount;
    public Text TxtGameTimer;

    public Image imgTrophy;
    public Image imgCashChips;

    public Button BtnBalance;
    public Button BtnTrophy;

    public Button btnClose;
    public ChatBox chatBox;
    public GiftBox giftBox;
    public UserProfileView userProfileView;
    /// <summary>
    /// Set about 1.1 seconds after each table update, from whether the user's card container is
    /// active at that moment.
    /// </summary>
    public bool isGameRunning;
    public Image avtar_image;
    void Start()
    {
        // Both buttons are hidden again on every run of Start, including the rerun after a table
        // switch.
        BtnBalance.gameObject.SetActive(false);
        BtnTrophy.gameObject.SetActive(false);

        // Cash and tournament tables show trophy and cash icons; every other game type shows the
        // chips icon in both places.
        if (GameDetails.gameType.Equals(KpConstants.GameType.CASH) || GameDetails.gameType.Equals(KpConstants.GameType.TOURNAMENT))
        {
            imgTrophy.sprite = KpCommon_Mono_Functions.LoadIcon("icon_trophy");
            imgCashChips.sprite = KpCommon_Mono_Functions.LoadIcon("icon_cash");
        }
        else
        {
            imgTrophy.sprite = KpCommon_Mono_Functions.LoadIcon("icon_chips_2");
            imgCashChips.sprite = KpCommon_Mono_Functions.LoadIcon("icon_chips_2");
        }
        // Clearing both containers first matters when Start runs again after a switch, so no cards
        // or players from the old table stay on screen.
        PlayerContainerObj.Reset();
        CardsContainerObj.Reset();

        // Gives buttonStats the back reference it needs before any button state is computed.
        buttonStats.GamePlayObj = this;

        // These are single assignments on a shared singleton, so each call replaces whatever
        // handler a previous GamePlay registered.
        KpServerManager.Instance.ReJoinCallback = ReJoinCallback;
        KpServerManager.Instance.ManualSplitCallback = ManualSplitCallback;

        // Every listener is removed before one is added because Start can run more than once;
        // without this a click would fire once per run.
        BtnLeaveTable.onClick.RemoveAllListeners();
        BtnLeaveTable.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            KpCommon_Mono_Functions.DestroyAlert();
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            // The leave request is sent only from the confirm branch; cancel just closes the
            // alert.
            alertView.Show("Leave", "Cancel", "Are you sure you want to leave table?", () =>
            {
                alertView.Hide(true);
                SendServerRequest(KpConstants.GAME_TABLE_EVENT.LEAVE_TABLE);
            }, () =>
            {
                alertView.Hide(true);
            });
        });
      
        BtnUserDiscardedCards.onClick.RemoveAllListeners();
        // Asks the server for the open (discarded) cards; the reply comes back through
        // UpdateTableCallback as GET_OPEN_CARDS.
        BtnUserDiscardedCards.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            SendServerRequest(KpConstants.GAME_TABLE_EVENT.GET_OPEN_CARDS);
        });

        
        CardsContainerObj.DeckCardsContainerObj.BtnClosedDeck.onClick.RemoveAllListeners();
        CardsContainerObj.DeckCardsContainerObj.BtnClosedDeck.onClick.AddListener(() =>
        {
            // A card is picked only when the connectivity check reports true; otherwise the click
            // does nothing.
            buttonStats.CheckConnectivity((arg) =>
            {
                if (arg)
                {
                    // true means the closed deck; the open-deck listener below passes false.
                    CardsContainerObj.Deck_Button_Clicked(true);
                }
            });
        });
        
        CardsContainerObj.DeckCardsContainerObj.BtnOpenDeck.onClick.RemoveAllListeners();
        CardsContainerObj.DeckCardsContainerObj.BtnOpenDeck.onClick.AddListener(() =>
        {
            buttonStats.CheckConnectivity((arg) =>
            {
                if (arg)
                {
                    CardsContainerObj.Deck_Button_Clicked(false);
                }
            });
        });

        CardsContainerObj.BtnSendMeldCards.onClick.RemoveAllListeners();
        CardsContainerObj.BtnSendMeldCards.onClick.AddListener(() =>
        {
            KpCommon_Mono_Functions.DestroyAlert();
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            // The meld card object is hidden before MeldCard runs, and only after the player
            // confirms the declaration.
            alertView.Show("Yes", "Cancel", "Are you sure you want to declare your cards?", () =>
            {
                alertView.Hide(true);
                KpCommon_Mono_Functions.Hide(CardsContainerObj.gameObjectMeldCard, false);
                CardsContainerObj.MeldCard();
            }, () =>
            {
                alertView.Hide(true);
            });
           
        });

        BtnOpenLeftDrawer.onClick.RemoveAllListeners();
        BtnOpenLeftDrawer.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Any existing navigation panel is destroyed first, so at most one drawer exists at a
            // time.
            KpCommon_Mono_Functions.DestroyNavigation();
            GameObject gameObj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-gameplay-navigation"));
            GamePlayNavigation gamePlayNavigation = gameObj.GetComponent<GamePlayNavigation>();
            gamePlayNavigation.transform.SetParent(Canvas_For_PopupContainerObj.transform);
            gamePlayNavigation.transform.localScale = new Vector3(1, 1, 1);
            RectTransform conrainerRectTransform = gamePlayNavigation.transform.GetComponent<RectTransform>();
            // The instantiated panel is placed under the popup canvas at unit scale, with these
            // offsets and a centred pivot, the same layout used for the result and score board
            // panels below.
            conrainerRectTransform.offsetMin = new Vector2(0, 0);
            conrainerRectTransform.offsetMax = new Vector2(1, 1);
            conrainerRectTransform.pivot = new Vector2(0.5f, 0.5f);
            gamePlayNavigation.GamePlayObj = this;
            gamePlayNavigation.Show();
        });

        // All buttons start disabled; they are enabled later by SetButtonStates after table
        // updates arrive.
        buttonStats.SetAllButtonState(false);

        PlayerContainerObj.Show();
        CardsContainerObj.Show();

        SetUserProfile();

        SetHeaderInformation();
    }
    /// <summary>
    /// Tournament headers are filled asynchronously from a progress request. For other tables the
    /// text depends on the sub type: points rummy shows the sub type and point value plus the entry
    /// fee, pool shows only the title, and deals shows the title and the deal count.
    /// </summary>
    private void SetHeaderInformation()
    {
        if (GameDetails.gameType.Equals(KpConstants.GameType.TOURNAMENT))
        {
            GetTournamentProgress();
        }
        else
        {
            // If the sub type matches none of the three branches, strVal stays empty and the
            // description becomes just " : ".
            string strVal = "";
            if (GameDetails.gameSubType.Equals(KpConstants.GameSubType.POINTS_RUMMY))
            {
                // For example, a point value of 2 gives the sub type followed by "(2)".
                TxtGameType.text = GameDetails.gameSubType + "(" + GameDetails.pointValue + ")";
                strVal = GameDetails.getEntryFee();
            }
            else if (GameDetails.gameSubType.Equals(KpConstants.GameSubType.POOL_RUMMY))
            {
                TxtGameType.text = GameDetails.gameTitle;
                strVal = "";
            }
            else if (GameDetails.gameSubType.Equals(KpConstants.GameSubType.DEAL_RUMMY))
            {
                TxtGameType.text = GameDetails.gameTitle;
                strVal = GameDetails.deals;
            }
            // Pool tables get no " : " separator, so their description line is empty.
            if (GameDetails.gameSubType.Equals(KpConstants.GameSubType.POOL_RUMMY))
            {
                TextGameTypeDescription.text = strVal;
            }
            else
            {
                TextGameTypeDescription.text = " : " + strVal;
            }
            // Placeholder shown until table data arrives.
            TxtTableId.text = "GameId:Waiting";
            TxtBalance.text = "";
        }
        // These resets apply to tournament tables too, before the asynchronous progress reply
        // fills the rest.
        TxtGameTimer.text = "Time : 0 second";
        TxtTrophyAmount.text = "";
        PlayerContainerObj.ResetScore();
    }
    /// <summary>
    /// Downloads the profile picture named in the player info response. The current sprite is
    /// replaced only when a sprite actually comes back, so a failed download leaves the old avatar
    /// in place.
    /// </summary>
    private void updateAvtar(PlayerInfoResponse pModel)
	{
        if (pModel != null && pModel.responsePacket != null)
        {
            KpCommon_Mono_Functions kpCommon_mono_functions = new KpCommon_Mono_Functions();
            kpCommon_mono_functions.DownloadImage_With_Url(gameObject, KpGlobalData.Get_Self_RecordId(), pModel.responsePacket.profile_pic, (sprite) =>
            {
                if (sprite != null)
                {
                    avtar_image.sprite = sprite;
                }
            });
        }
    }
    /// <summary>
    /// The reply arrives later. The null checks cover text objects that Unity has already destroyed
    /// by then, because destroyed objects compare equal to null.
    /// </summary>
    private void GetTournamentProgress()
    {
        KpServerManager.Instance.TournamentProgressInfo(
    (response) =>
    {
        if (TxtTableId != null && TxtRound != null && TxtTrophyAmount != null &&  TxtGameType != null && TextGameTypeDescription!=null )
        {
            TxtTableId.text = KpConstants.GameType.TOURNAMENT + " #" + response.responsePacket.tournament_table_id;
            // For example, current_round 2 and total_rounds 3 give "Round(s) : (2/3)".
            TxtRound.text = "Round(s) : (" + response.responsePacket.current_round + "/" + response.responsePacket.total_rounds + ")" ;
            TxtTrophyAmount.text = "Rs " + response.responsePacket.tournament_prize;
            TxtGameType.text = GameDetails.gameTitle;
            // Deal progress comes from the last stored table response; before any table data
            // exists the description shows "Deals(0/0)".
            if(GameTableObj.GameTableResponse!=null && GameTableObj.GameTableResponse.responsePacket!=null)
            {
                TextGameTypeDescription.text = " : Deals(" + GameTableObj.GameTableResponse.responsePacket.roundCounter + "/" + GameTableObj.GameTableResponse.responsePacket.gameDetail.actual_deals + ")";
            }
            else
            {
                TextGameTypeDescription.text = " : Deals(0/0)";
            }

        }
    });
    }

    /// <summary>
    /// Sets the drop lock before anything else, then sends a DROP event only if the connectivity
    /// check passes. The lock is released 10 seconds later whether or not the request was sent.
    /// </summary>
    public void DropGame(bool isDropAndGo)
    {
        buttonStats.IsDropLock = true;
        buttonStats.CheckConnectivity((arg) =>
        {
            // The timer is started inside the connectivity callback, before the result is checked,
            // so the lock is released even when connectivity fails.
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 10f, (kpObj) =>
            {
                Destroy(kpObj);
                buttonStats.IsDropLock = false;
            });
            if (arg)
            {
                // The access token is sent as USER_ID, and the game token and drop-and-go flag are
                // added as extra fields on the same object.
                ISFSObject obj = new GameTableRequest
                {
                    USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token,
                    TABLE_ID = TableId,
                    TABLE_EVENT_TYPE = KpConstants.GAME_TABLE_EVENT.DROP
                }.ToISFSObj();
                obj.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
                obj.PutBool("IS_DROP_AND_GO", isDropAndGo);
    
                KpServerManager.Instance.GameTableRequest(obj);
            }
        });
    }

    /// <summary>
    /// Tournament tables, and players whose seat status is "PLAYING", only get a one-second
    /// "Refreshing table..." message. Any other seated player is asked whether to switch tables.
    /// Nothing happens when no table response or no own chair is known.
    /// </summary>
    public void RefreshORSwitchTable()
    {
        if (KpGlobalData.GameType.Equals(KpConstants.GameType.TOURNAMENT))
        {
            InfoMsgObj.Show_With_Msg("Refreshing table...");
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, (kpObj) =>
            {
                Destroy(kpObj);
                InfoMsgObj.Hide();
            });
        }
        else
        {
            if (GameTableObj != null && GameTableObj.GameTableResponse != null)
            {
                if (GameTableObj.GameTableResponse.responsePacket.tableChairList.GetSelfChairModel() != null)
                {
                    GameTableResponse.Chair SelfChair = GameTableObj.GameTableResponse.responsePacket.tableChairList.GetSelfChairModel();
                    if (SelfChair != null)
                    {
                        if (SelfChair.player.playerStatus.Equals("PLAYING"))
                        {
                            InfoMsgObj.Show_With_Msg("Refreshing table...");
                            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, (kpObj) =>
                            {
                                Destroy(kpObj);
                                InfoMsgObj.Hide();
                            });
                        }
                        else
                        {
                            SwitchTable();
                        }
                    }
                    else
                    {
                        SwitchTable();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The switch request carries the current table id and game type, and its reply is handled by
    /// SwitchTableCallback.
    /// </summary>
    private void SwitchTable()
    {
        KpCommon_Mono_Functions.DestroyAlert();
        AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
        alertView.Show("Are you sure you want to switch this table?", () =>
        {
            alertView.Hide(true);
            SwitchTableRequest switchTableRequest = new SwitchTableRequest();
            switchTableRequest.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
            switchTableRequest.GAME_TYPE = GameDetails.gameType;
            switchTableRequest.TABLE_ID = TableId;
            KpServerManager.Instance.SwitchTableRequest(switchTableRequest, SwitchTableCallback);
        }, () =>
        {
            alertView.Hide(true);
        });
    }
    /// <summary>
    /// errorCode is compared as the string "0" for success. On success the screen is rebuilt for
    /// the new table: both ids take the new table id, the stale table response is cleared, Start
    /// runs again, the deck is hidden, and a TAKE_SEAT request is sent.
    /// </summary>
    public void SwitchTableCallback(SwitchTableResponse arg)
    {
        if (arg.errorCode == "0")
        {
            TableId = arg.responsePacket.newTableId;
            GameId = arg.responsePacket.newTableId;
            // Cleared before Start so that nothing reads the old table's chairs or deal counter
            // while the screen is rebuilt.
            GameTableObj.GameTableResponse = null;
            Start();
            CardsContainerObj.DeckCardsContainerObj.Hide(false);
            // Sent last, so the new table's reply is processed against the freshly reset
            // containers.
            SendServerRequest(KpConstants.GAME_TABLE_EVENT.TAKE_SEAT);
        }
        else
        {
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            alertView.Show("Ok", arg.message, () =>
            {
                alertView.Hide(true);
            });
        }
    }

    /// <summary>
    /// Called from the result screen. A fresh "Leaving table" loader replaces any existing one
    /// before the leave request is sent.
    /// </summary>
    public void ResultScreen_Leave_Callback()
    {
        KpCommon_Mono_Functions.DestroyLoader();
        KpCommon_Mono_Functions.CreateLoader(Canvas_For_PopupContainerObj.transform).Show("Leaving table");
        SendServerRequest(KpConstants.GAME_TABLE_EVENT.LEAVE_TABLE);
    }

    /// <summary>
    /// Every overload passes this instance to KpServerRequests along with the event name; the
    /// others also add a game token or a prepared SFS object.
    /// </summary>
    public void SendServerRequest(string pRequest)
    {
        KpServerRequests.GameTableRequest(this, pRequest);
    }
    public void SendServerRequest(string pRequest, string gameToken)
    {
        KpServerRequests.GameTableRequest(this, pRequest, gameToken);
    }
    public void SendServerRequest(string pRequest, ISFSObject pSFSObj)
    {
        KpServerRequests.GameTableRequest(this, pRequest, pSFSObj);
    }
     /// <summary>
     /// Entry point for every table reply. An error reply shows its message and then closes the
     /// table through LeaveCallback, and nothing else runs. A success reply is stored before
     /// dispatch because the handlers read GameTableResponse. The general update runs for every
     /// event, followed by at most one specific handler picked by eventType.
     /// </summary>
     public void UpdateTableCallback(GameTableResponse obj)
    {
        if (obj.errorCode != "0")
        {
            KpCommon_Mono_Functions.DestroyAlert();
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            alertView.Show("Ok", obj.message, () =>
            {
                alertView.Hide(true);
                // LeaveCallback is invoked only after the user dismisses the alert.
                LeaveCallback(this);
            });
            return;
        }
        GameTableObj.GameTableResponse = obj;
        string eventType = obj.eventType;
        // Runs before the event-specific handler. An eventType that matches no branch gets only
        // this general update and the common steps after the chain.
        GameTableObj.UpdateTableCallback();
        if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.TAKE_SEAT))
        {
            GameTableObj.TAKE_SEAT();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.WAITING_FOR_PLAYER))
        {
            GameTableObj.WAITING_FOR_PLAYER();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.WAITING_FOR_GAME))
        {
            GameTableObj.WAITING_FOR_GAME();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.CUT_FOR_SEAT))
        {
            GameTableObj.CUT_FOR_SEAT();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.DEALING))
        {
            GameTableObj.DEALING(false);
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.LEAVE_TABLE))
        {
            GameTableObj.LEAVE_TABLE();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.EXISTING_PLAYER_REJOIN_TABLE))
        {
            GameTableObj.EXISTING_PLAYER_REJOIN_TABLE();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.CARD_PICKED))
        {
            GameTableObj.CARD_PICKED();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.DROP))
        {
            GameTableObj.DROP();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.FINISH_PLAYER_TURN))
        {
            GameTableObj.FINISH_PLAYER_TURN();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.GET_OPEN_CARDS))
        {
            GameTableObj.GET_DISCARDED_CARDS();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.GROUP_IN_HAND_CARDS))
        {
            GameTableObj.GROUP_IN_HAND_CARDS();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.MANUAL_REQUEST_FOR_TABLE_DATA))
        {
            GameTableObj.MANUAL_REQUEST_FOR_TABLE_DATA();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.GAME_RESULT))
        {
            GameTableObj.GAME_RESULT();
            // The auto-drop toggle is cleared after each result, so it does not carry over into
            // the next deal.
            buttonStats.toggleBoxAutoDrop.Uncheck();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.TOGGLE_AUTO_PLAY))
        {
            GameTableObj.TOGGLE_AUTO_PLAY();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.DECK_RE_SHUFFLE))
        {
            GameTableObj.DECK_RE_SHUFFLE();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.REQUEST_MELD_CARD))
        {
            GameTableObj.REQUEST_MELD_CARD();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.MELD_CARD_RECEIVED))
        {
            GameTableObj.MELD_CARD_RECEIVED();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.MELD_CARD_DECLARE))
        {
            GameTableObj.MELD_CARD_DECLARE();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.PLAYER_EXTRA_TIME))
        {
            GameTableObj.PLAYER_EXTRA_TIME();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.PLAYER_DISCONNECTED))
        {
            GameTableObj.PLAYER_DISCONNECTED();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.PLAYER_REMOVED))
        {
            GameTableObj.PLAYER_REMOVED();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.TOURNAMENT_PLAYER_ELIMINATE))
        {
            GameTableObj.TOURNAMENT_PLAYER_ELIMINATE();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.TOURNAMENT_PLAYER_QUALIFIED))
        {
            GameTableObj.TOURNAMENT_PLAYER_QUALIFIED();
        }
        else if (eventType.Equals(KpConstants.GAME_TABLE_EVENT.TOURNAMENT_FINISHED))
        {
            GameTableObj.TOURNAMENT_FINISHED();
        }
        // Runs for every successful event, after the specific handler.
        GameTableObj.UpdateWaitingPlayers();
        // Button states are recomputed 0.1 seconds later rather than immediately. One second after
        // that, isGameRunning is taken from whether the user's cards are visible.
        KpCommon_Mono_Functions.ExecuteAfterTime(buttonStats.gameObject, 0.1f, (kpObj) =>
        {
            buttonStats.SetButtonStates();
            KpCommon_Mono_Functions.ExecuteAfterTime(buttonStats.gameObject, 1f, (runningCheckTimer) => {
                
                if (CardsContainerObj.UserCardsContainerObj.gameObject.activeSelf)
                {
                    isGameRunning = true;
                }
                else
                {
                    isGameRunning = false;

                }
            });
        });
    }

    /// <summary>
    /// Does not update the buttons at once; the timer object recomputes button states after 0.1
    /// seconds and is then destroyed.
    /// </summary>
    public void BtnCardClickCallback(Card pCard)
    {
        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.1f, (kpObj) =>
        {
            Destroy(kpObj);
            buttonStats.SetButtonStates();
        });
    }

    public void BtnCardUpClickCallback(Card pCard)
    {
        // The selection is found through the "CARD_SELECTED" tag, and only the first match is
        // passed on.
        GameObject[] selectedCardObjs = GameObject.FindGameObjectsWithTag("CARD_SELECTED");
        if (selectedCardObjs.Length!=0) 
        {
            //get the card selected in the array //
            Card selectedCard = selectedCardObjs[0].GetComponent<Card>();
            BtnCardClickCallback(selectedCard);
        }
        // When a selected card exists, two delayed refreshes are scheduled: one through
        // BtnCardClickCallback and this one.
        KpCommon_Mono_Functions.ExecuteAfterTime(buttonStats.gameObject, 0.1f, (kpObj) =>
        {
            Destroy(kpObj);
            buttonStats.SetButtonStates();
        });
    }

    /// <summary>
    /// Replaces any open result panel with one that shows the previous deal, using the response
    /// packet and its player list.
    /// </summary>
    public void LAST_GAME_RESULT(LastDealResponse lastDealResponse)
    {
        KpCommon_Mono_Functions.DestroyResult();
        GameObject obj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-game-result"));
        GameResult result = obj.GetComponent<GameResult>();
        result.transform.SetParent(Canvas_For_PopupContainerObj.transform);
        result.transform.localScale = new Vector3(1, 1, 1);
        RectTransform conrainerRectTransform = result.transform.GetComponent<RectTransform>();
        conrainerRectTransform.offsetMin = new Vector2(0, 0);
        conrainerRectTransform.offsetMax = new Vector2(1, 1);
        conrainerRectTransform.pivot = new Vector2(0.5f, 0.5f);
        result.GamePlayObj = this;
        result.GameResponseObj= lastDealResponse.responsePacket;
        result.PlayerModelList = lastDealResponse.responsePacket.playerList.playerList;
        result.ShowLastDeal();
    }
    /// <summary>
    /// Pool score board. It is cleared with DestroyResult, so it also replaces an open result
    /// panel.
    /// </summary>
    public void SCORE_BOARD(ScoreBoardResponse scoreBoardResponse)
    {
        KpCommon_Mono_Functions.DestroyResult();
        GameObject obj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-poolgame-score-board"));
        PoolGameScoreBoard scoreBoard = obj.GetComponent<PoolGameScoreBoard>();
        scoreBoard.transform.SetParent(Canvas_For_PopupContainerObj.transform);
        scoreBoard.transform.localScale = new Vector3(1, 1, 1);
        RectTransform conrainerRectTransform = scoreBoard.transform.GetComponent<RectTransform>();
        conrainerRectTransform.offsetMin = new Vector2(0, 0);
        conrainerRectTransform.offsetMax = new Vector2(1, 1);
        conrainerRectTransform.pivot = new Vector2(0.5f, 0.5f);
        scoreBoard.response = scoreBoardResponse;
        scoreBoard.GamePlayObj = this;
        scoreBoard.Show();
    }
    /// <summary>
    /// Points score board. It has its own destroy call, so it replaces only an earlier points
    /// board.
    /// </summary>
    public void SCORE_BOARD_POINT(ScoreBoardResponse scoreBoardResponse)
    {
        KpCommon_Mono_Functions.DestroyPointGameScoreBoard();
        GameObject obj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-points-score-board"));
        PointGameScoreBoard scoreBoard = obj.GetComponent<PointGameScoreBoard>();
        scoreBoard.transform.SetParent(Canvas_For_PopupContainerObj.transform);
        scoreBoard.transform.localScale = new Vector3(1, 1, 1);
        RectTransform conrainerRectTransform = scoreBoard.transform.GetComponent<RectTransform>();
        conrainerRectTransform.offsetMin = new Vector2(0, 0);
        conrainerRectTransform.offsetMax = new Vector2(1, 1);
        conrainerRectTransform.pivot = new Vector2(0.5f, 0.5f);
        scoreBoard.response = scoreBoardResponse;
        scoreBoard.GamePlayObj = this;
        scoreBoard.Show();;
    }

    /// <summary>
    /// Practice tables show fun chips as text with " chips" added. Other tables parse the cash
    /// balance as a float and print it with "Rs ", so for example "150.50" is shown as "Rs 150.5".
    /// </summary>
    public void SetUserProfile()
    {
        
        if (GameDetails.gameType.Equals(KpConstants.GameType.PRACTICE))
        {
            string funChips = KpGlobalData.PlayerInfoData.responsePacket.wallet_account.fun_chips;
            TxtBalance.text = funChips + " chips";
        }
        else
        {
            string balance = KpCommon_Functions.ConvertToFloat(KpGlobalData.PlayerInfoData.responsePacket.wallet_account.total_cash_balance).ToString();

            TxtBalance.text = "Rs " + balance;
        }
    }
    /// <summary>
    /// Tells the player they were removed, then closes the table through LeaveCallback once the
    /// alert is dismissed.
    /// </summary>
    public void RemoveGame()
    {
        AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
        alertView.Show("You have been removed from the Game", () =>
        {
            alertView.Hide(true);
            LeaveCallback(this);
        });
    }

    /// <summary>
    /// On success the server's message is shown with accept and reject buttons, and both choices
    /// send the same request with ACCEPT_FLAG set to match. On error only the message is shown.
    /// USER_ID here is the self record id, not the access token used for drop and switch.
    /// </summary>
    private void ManualSplitCallback(ManualSplitResponse response)
    {
        if(response.errorCode=="0")
        {
            ManualSplitRequest model = new ManualSplitRequest();
            model.USER_ID = KpGlobalData.Get_Self_RecordId();
            model.GAME_TYPE = GameDetails.gameType;
            model.TABLE_ID = TableId;
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            alertView.Show(KpConstants.UIText.ACCEPT, KpConstants.UIText.REJECT, response.message, () =>
            {
                alertView.Hide(true);
                model.ACCEPT_FLAG = true;
                KpServerManager.Instance.ManualSplitRequest(model);
            }, () =>
            {
                alertView.Hide(true);
                model.ACCEPT_FLAG = false;
                KpServerManager.Instance.ManualSplitRequest(model);
            });
        }
        else
        {
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            alertView.Show("Ok", response.message, () =>
            {
                alertView.Hide(true);
            });
        }
    }

    /// <summary>
    /// Works like the manual-split handler: on success, accept or reject sends a rejoin request
    /// carrying that choice; on error the message is only shown.
    /// </summary>
    private void ReJoinCallback(ReJoinResponse response)
    {
        if (response.errorCode == "0")
        {
            ReJoinRequest model = new ReJoinRequest();
            model.USER_ID = KpGlobalData.Get_Self_RecordId();
            model.GAME_TYPE = GameDetails.gameType;
            model.TABLE_ID = TableId;
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            alertView.Show(KpConstants.UIText.ACCEPT, KpConstants.UIText.REJECT, response.message, () =>
            {
                alertView.Hide(true);
                model.ACCEPT_FLAG = true;
                KpServerManager.Instance.ReJoinRequest(model);
            }, () =>
            {
                alertView.Hide(true);
                model.ACCEPT_FLAG = false;
                KpServerManager.Instance.ReJoinRequest(model);
            });
        }
        else
        {
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(Canvas_For_PopupContainerObj.transform);
            alertView.Show("Ok", response.message, () =>
            {
                alertView.Hide(true);
            });
        }
    }

    /// <summary>
    /// The shared signal indicator is visible only while this component is enabled, and OnDisable
    /// hides it again.
    /// </summary>
    void OnEnable()
    {
        KpServerManager.Instance.signalContainerObj.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        KpServerManager.Instance.signalContainerObj.gameObject.SetActive(false);
    }
}
