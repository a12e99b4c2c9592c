/*
 * Handles server table events for the game table: each public method is named after an event and
 * first updates shared UI such as sounds, alerts and the info message, then forwards the event to
 * PlayerContainerObj and then CardsContainerObj. All of them read GameTableResponse, which must
 * hold the latest server packet before a handler is called. EXISTING_PLAYER_REJOIN_TABLE rebuilds
 * the table for a returning player by redealing and then replaying the handler for the event that
 * was live. RestRoundValues resets per-round labels and buttons at cut-for-seat and dealing and
 * starts the elapsed-time counter once. ShowResult reuses a single result panel for interim and
 * final results.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Timers;
using System.Linq;
using System.Runtime.CompilerServices;

/// --> Extension of GameTable.cs script file part --
/// Used in to handle event callback from Server , when perform action as Data object
public class GameTableEventHandler : BaseGame
{
	/// <summary>
	/// Every handler reads its packet from here, so it must be replaced with the current server
	/// response before the matching method runs.
	/// </summary>
	public GameTableResponse GameTableResponse;                         //carrying data for current context

	/// <summary>
	/// Stays null until the seconds counter starts; Start_Count_Timer checks it so the counter is
	/// started only once for this object.
	/// </summary>
	GameObject TimerObj;

	//CALLBACK
	public void UpdateTableCallback()                                   //Run first-time : When user selects any table and enters
    {
		//-get data-
		string self_RecordId = KpGlobalData.Get_Self_RecordId();
		GameTableResponse.PlayerModel self_PlayerModel = GameTableResponse.Get_Self_PlayerModel ();
		GameTableResponse.PlayerModel event_PlayerModel = GameTableResponse.Get_Event_PlayerModel ();
		GameTableResponse.Chair self_ChairModel    = GameTableResponse.responsePacket.tableChairList.GetSelfChairModel();

		//-hide loaders-
		GamePlayObj.InfoMsgObj.Hide (false);
		// Any info message and alert from the previous state are removed before the table is
		// redrawn.
		KpCommon_Mono_Functions.DestroyAlert ();

		//-check auto-play-
		if (self_PlayerModel!=null && self_PlayerModel.userDetails != null) {
			// The rejoin prompt appears only when self is in auto-play and the game is neither
			// declaring nor showing results; confirming sends a TOGGLE_AUTO_PLAY request and
			// closes the alert.
			if (self_PlayerModel.is_In_AutoPlayMode && !GameTableResponse.responsePacket.liveGame.gameStatus.Equals("GameDeclare") && !GameTableResponse.responsePacket.liveGame.gameStatus.Equals("GameResult")) {
				// Any result panel still open is removed so the prompt is not covered.
				KpCommon_Mono_Functions.DestroyResult ();
				AlertView alertPopup = KpCommon_Mono_Functions.CreateAlert (GamePlayObj.Canvas_For_PopupContainerObj.transform);
				alertPopup.Show ("Rejoin", "Please let us know if you are still there. You will be put on auto-play if you do not respond.", () => {
					KpServerRequests.GameTableRequest (GamePlayObj, "TOGGLE_AUTO_PLAY");
					alertPopup.Hide (true);
				});
			}
		}

		//-CONTINUE EXECUTION-
		GamePlayObj.PlayerContainerObj.UpdateTableCallback ();              //Player Container 
        // The containers are refreshed only after loaders and the prompt have been handled.
        GamePlayObj.CardsContainerObj.UpdateTableCallback();                //Solid Card Container 

    }

    public void TAKE_SEAT()
    {
		// Each table status gets its own message. For "WaitingForGame" the countdown is the
		// remaining time, e.g. GAME_WAITING_MAX_TIME 30 and elapsedCounter 12 gives 18 seconds.
		if (GameTableResponse.responsePacket.tableStatus.Equals("WaitingForPlayer")) {
			KpSoundManager.Instance.Play_AS_Wait_For_Player ();
			GamePlayObj.InfoMsgObj.Show_With_Msg ("Waiting for player");
		} else if (GameTableResponse.responsePacket.tableStatus.Equals("WaitingForGame")) {
			KpSoundManager.Instance.Play_AS_Game_Will_Start_Soon ();
			GamePlayObj.InfoMsgObj.Show_With_Msg ("Game will start in");
			GamePlayObj.InfoMsgObj.Start_Count_Timer (GameTableResponse.responsePacket.GAME_WAITING_MAX_TIME - GameTableResponse.responsePacket.timer.elapsedCounter);
		} else if (!GameTableResponse.responsePacket.tableChairList.Check_If_Player_Is_In_Game (KpGlobalData.Get_Self_RecordId ())) {
			// The seating message is shown only for other statuses and only while self is not yet
			// in the game.
			GamePlayObj.InfoMsgObj.Show_With_Msg ("Seating...");
		}
			
		GamePlayObj.PlayerContainerObj.TAKE_SEAT();
		GamePlayObj.CardsContainerObj.TAKE_SEAT();

    }

    public void WAITING_FOR_PLAYER()
    {
		GamePlayObj.InfoMsgObj.Show_With_Msg ("Waiting for player");

        GamePlayObj.PlayerContainerObj.WAITING_FOR_PLAYER();
        GamePlayObj.CardsContainerObj.WAITING_FOR_PLAYER();

    }
    public void WAITING_FOR_GAME()
    {
		GamePlayObj.InfoMsgObj.Show_With_Msg ("Game will start in");
		GamePlayObj.InfoMsgObj.Start_Count_Timer (GameTableResponse.responsePacket.GAME_WAITING_MAX_TIME - GameTableResponse.responsePacket.timer.elapsedCounter);

        GamePlayObj.PlayerContainerObj.WAITING_FOR_GAME();
        GamePlayObj.CardsContainerObj.WAITING_FOR_GAME();

    }

    public void CUT_FOR_SEAT()
    {
		KpCommon_Mono_Functions.DestroyAlert ();
		// Cut-for-seat and dealing both clear alerts and reset round labels before the containers
		// draw the new round.
		RestRoundValues ();

        GamePlayObj.PlayerContainerObj.CUT_FOR_SEAT();
        GamePlayObj.CardsContainerObj.CUT_FOR_SEAT();

    }
    public void DEALING(bool isRejoin)
    {
		KpCommon_Mono_Functions.DestroyAlert ();
		RestRoundValues ();

        GamePlayObj.PlayerContainerObj.DEALING();
        // Only the cards container receives the rejoin flag; the player container is called the
        // same way in both cases.
        GamePlayObj.CardsContainerObj.DEALING(isRejoin);

    }

    public void FINISH_PLAYER_TURN()
    {
		KpSoundManager.Instance.Play_AS_Card_Pick_Discard();
        // Button states are refreshed before the containers so they match the turn that just
        // ended.
        GamePlayObj.buttonStats.SetButtonStates();

        GamePlayObj.PlayerContainerObj.FINISH_PLAYER_TURN();
        GamePlayObj.CardsContainerObj.FINISH_PLAYER_TURN();

    }
    public void GAME_RESULT()
    {
		KpSoundManager.Instance.StopAllSound ();

		GamePlayObj.InfoMsgObj.Show_With_Msg("Please wait for next game");
        // isResult true marks the final result; the declare-stage handlers pass false for an
        // interim view.
        ShowResult(GameTableResponse.responsePacket.liveGame, GameTableResponse.responsePacket.tableChairList.GetActivePlayers(), true);

		// Practice games copy only fun chips back to the global wallet; other games copy the real
		// deposit and withdrawal amounts and the total cash balance, which is run through
		// ConvertToFloat and back to a string.
		if (GamePlayObj.GameDetails.gameType.Equals ("Practice")) {
			KpGlobalData.PlayerInfoData.responsePacket.wallet_account.fun_chips = GameTableResponse.Get_Self_PlayerModel ().userDetails.wallet_account.fun_chips;
		} else {
			KpGlobalData.PlayerInfoData.responsePacket.wallet_account.real_chips_deposit = GameTableResponse.Get_Self_PlayerModel ().userDetails.wallet_account.real_chips_deposit;
			KpGlobalData.PlayerInfoData.responsePacket.wallet_account.real_chips_withdrawal = GameTableResponse.Get_Self_PlayerModel ().userDetails.wallet_account.real_chips_withdrawal;
			KpGlobalData.PlayerInfoData.responsePacket.wallet_account.total_cash_balance = KpCommon_Functions.ConvertToFloat (GameTableResponse.Get_Self_PlayerModel ().userDetails.wallet_account.total_cash_balance).ToString();
		}

        GamePlayObj.PlayerContainerObj.GAME_RESULT();
        GamePlayObj.CardsContainerObj.GAME_RESULT();

    }
    public void MELD_CARD_RECEIVED()
    {
		KpSoundManager.Instance.StopAllSound ();

		// The self id here is the access token, and it is then used to look up self among the
		// table's players.
		string self_RecordId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
		if (GameTableResponse.responsePacket.liveGame.gameStatus.Equals("GameDeclare"))
		{
			//result for self
			if (GameTableResponse.responsePacket.tableChairList.FindPlayerByRecordId(self_RecordId).isMeldCardReceived)
			{
				GamePlayObj.InfoMsgObj.Show_With_Msg("Please wait for other players result");
				ShowResult(GameTableResponse.responsePacket.liveGame, GameTableResponse.responsePacket.tableChairList.GetActivePlayers(), false);
			}
			//waiting for result from
			else
			{
				string msg = GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer().userDetails.username + " Please send your cards group";
				GamePlayObj.InfoMsgObj.Show_With_Msg(msg);
			}
		}
		
        GamePlayObj.PlayerContainerObj.MELD_CARD_RECEIVED();
        GamePlayObj.CardsContainerObj.MELD_CARD_RECEIVED();

    }
    public void PLAYER_EXTRA_TIME()
    {
        GamePlayObj.buttonStats.SetButtonStates();
		
        GamePlayObj.PlayerContainerObj.PLAYER_EXTRA_TIME();
        GamePlayObj.CardsContainerObj.PLAYER_EXTRA_TIME();

    }

    public void LEAVE_TABLE()
    {
		KpCommon_Mono_Functions.DestroyLoader();
		KpSoundManager.Instance.StopAllSound ();

		// Error code "0" means success; the leave callback fires only when the user who left is
		// self, so another player's leave only updates the containers.
		if (GameTableResponse.errorCode.Equals ("0")) {
			if (GameTableResponse.responsePacket.lastLeavedUser_RecordId.Equals (KpGlobalData.Get_Self_RecordId ())) {
				GamePlayObj.LeaveCallback.Invoke (GamePlayObj);
			}
		} else {
			AlertView popup = KpCommon_Mono_Functions.CreateAlert (GamePlayObj.Canvas_For_PopupContainerObj.transform);
			popup.Show ("Ok", GameTableResponse.message, () => {
				popup.Hide (true);
			});
		}

        GamePlayObj.PlayerContainerObj.LEAVE_TABLE();
        GamePlayObj.CardsContainerObj.LEAVE_TABLE();

    }

	public void PLAYER_REMOVED() //extension
	{
		KpSoundManager.Instance.StopAllSound ();
		KpCommon_Mono_Functions.DestroyResult ();

		AlertView popup = KpCommon_Mono_Functions.CreateAlert (GamePlayObj.Canvas_For_PopupContainerObj.transform);
		// The table is left only after the user dismisses the alert.
		popup.Show ("Ok", GameTableResponse.responsePacket.message, () => {
			popup.Hide (true);
			GamePlayObj.LeaveCallback.Invoke (GamePlayObj);
		});

		GamePlayObj.PlayerContainerObj.PLAYER_REMOVED();
		GamePlayObj.CardsContainerObj.PLAYER_REMOVED();

	}

    public void EXISTING_PLAYER_REJOIN_TABLE()
    {
        // Only a rejoin by self is handled here; a null or "None" event type leaves the table as
        // it is.
        if (GameTableResponse.responsePacket.rejoinedUser_RecordId.Equals(KpGlobalData.Get_Self_RecordId()))
        {
            string currentEventType = GameTableResponse.responsePacket.liveGame.eventType;
            if (currentEventType != null && !currentEventType.Equals("None"))
            {
				RestRoundValues ();

				// Cut-for-seat is replayed alone and returns early, skipping the redeal and the
				// containers' rejoin calls.
				if (currentEventType.Equals("CUT_FOR_SEAT"))
				{
					CUT_FOR_SEAT();
					return;
				}

				// The hand is emptied first so DEALING(true) does not add cards on top of those
				// kept from before.
				GamePlayObj.CardsContainerObj.UserCardsContainerObj.RemoveAllCards(); //cards kept from a previous session are cleaned up
				
				DEALING(true);

				// After redealing, the live event is replayed; types not listed get only the
				// redeal. Example: "DROP" runs RestRoundValues, clears the hand, DEALING(true),
				// DROP, then both containers' rejoin.
				if(currentEventType.Equals("DROP")) { 
                    DROP();
                }
                else if (currentEventType.Equals("FINISH_PLAYER_TURN"))
                {
                    FINISH_PLAYER_TURN();
                }
                else if (currentEventType.Equals("GAME_RESULT"))
                {
                    GAME_RESULT();
                }
                else if(currentEventType.Equals("DECK_RE_SHUFFLE"))
                {
                    DECK_RE_SHUFFLE();
                }
                else if (currentEventType.Equals("REQUEST_MELD_CARD"))
                {
                    REQUEST_MELD_CARD();
                }
                else if (currentEventType.Equals("MELD_CARD_RECEIVED"))
                {
                    MELD_CARD_RECEIVED();
                }
                else if(currentEventType.Equals("MELD_CARD_DECLARE"))
                {
                    MELD_CARD_DECLARE();
                }
                else if (currentEventType.Equals("PLAYER_EXTRA_TIME"))
                {
                    PLAYER_EXTRA_TIME();
				}

				GamePlayObj.PlayerContainerObj.EXISTING_PLAYER_REJOIN_TABLE ();
				GamePlayObj.CardsContainerObj.EXISTING_PLAYER_REJOIN_TABLE ();

				// The button refresh is delayed by 0.1 s so it runs after the replayed handlers;
				// the delay helper component is destroyed when it fires.
				KpCommon_Mono_Functions.ExecuteAfterTime (GamePlayObj.buttonStats.gameObject, 0.1f, (KpCommon_Mono_Functions kpObj) => {
					Destroy (kpObj);
					GamePlayObj.buttonStats.SetButtonStates (); 
				});

            }
        }
    }

    public void CARD_PICKED()
    {
		KpSoundManager.Instance.Play_AS_Card_Pick_Discard();
        GamePlayObj.buttonStats.SetButtonStates();

        GamePlayObj.PlayerContainerObj.CARD_PICKED();
        // The cards container receives false here, the same value that is used for a card picked
        // during normal play.
        GamePlayObj.CardsContainerObj.CARD_PICKED(false);
    }
    public void DROP()
    {
        // The containers are updated before the drop or invalid-declare message is built.
        GamePlayObj.PlayerContainerObj.DROP();
        GamePlayObj.CardsContainerObj.DROP();

        /// show info messages about invalid declare and drop
        string infoMsg = "";

        GameTableResponse.PlayerModel playerModel = GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer();

        bool showInfomsg = false;
        // "WRONG_SHOW" means an invalid declaration, and "DROP" or "MIDDLE_DROP" means a drop;
        // self is recognised by comparing access tokens. Other statuses show no message.
        if (playerModel.playerStatus.Equals("WRONG_SHOW"))
        {
            /// if invalid declare from self side
            if (playerModel.userDetails.access_token.Equals(KpGlobalData.PlayerInfoData.responsePacket.access_token))
            {
                infoMsg = "You made invalid declaration";
            }
            /// invalid declare from other
            else
            {
                // For another player's invalid declaration, the cards container also shows the
                // declared groups.
                GamePlayObj.CardsContainerObj.REQUEST_MELD_CARD();  /// show name of declared cards about invalid or dropped players
                infoMsg = playerModel.userDetails.username.ToUpper() + " made invalid declaration";
            }
            showInfomsg = true;
        }
        else if (playerModel.playerStatus.Equals("DROP") || playerModel.playerStatus.Equals("MIDDLE_DROP"))
        {
            /// if player is self , player drop from self side
            if (playerModel.userDetails.access_token.Equals(KpGlobalData.PlayerInfoData.responsePacket.access_token))
            {
                infoMsg = "You dropped the game";
            }
            /// player drop from others
            else
            {
                infoMsg = playerModel.userDetails.username.ToUpper() + " dropped the game";
            }
            showInfomsg = true;
        }
        if (showInfomsg)
        {
			// Any visible message is hidden first so the new text replaces it.
			if (GamePlayObj.InfoMsgObj != null && GamePlayObj.InfoMsgObj.gameObject.activeSelf)
			{
				GamePlayObj.InfoMsgObj.Hide(false);
			}
            GamePlayObj.InfoMsgObj.Show_With_Msg(infoMsg);
			// The message hides itself after 1 s if it is still visible.
			KpCommon_Mono_Functions.ExecuteAfterTime(GamePlayObj.InfoMsgObj.gameObject, 1.0f, (KpCommon_Mono_Functions kpObj) => {
				GameObject.Destroy(kpObj);
				if (GamePlayObj.InfoMsgObj != null && GamePlayObj.InfoMsgObj.gameObject.activeSelf)
				{
					GamePlayObj.InfoMsgObj.Hide(false);
				}

			});
        }
        
    }
    public void GET_DISCARDED_CARDS()
    {
        // Any open discarded-cards panel is destroyed first, so only one exists at a time.
        KpCommon_Mono_Functions.DestroyDiscardedCards();
        DiscardedCards discardedObj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-discarded-card")).GetComponent<DiscardedCards>();
        discardedObj.transform.SetParent(GamePlayObj.Canvas_For_PopupContainerObj.transform);
        discardedObj.transform.localScale = new Vector3(1f, 1f, 1f);
        RectTransform rect = discardedObj.transform.GetComponent<RectTransform>();
        rect.offsetMin = new Vector2(0, 0);
        rect.offsetMax = new Vector2(1, 1);
        rect.pivot = new Vector2(0.5f, 0.5f);
        // The panel gets the current response before Show so it renders this packet's discards.
        discardedObj.GameTableResponse = GameTableResponse;
        discardedObj.Show();
    }
    /// <summary>
    /// REQUEST_MELD_CARD used for validation of declare request on which all card set shows to validate.
    /// </summary>
    public void REQUEST_MELD_CARD()
    {
		KpSoundManager.Instance.StopAllSound ();

		// During a turn, every player except the one who declared sees the wait message; the
		// declarer is found by comparing the self record id with the event player's access token.
		if (GameTableResponse.responsePacket.liveGame.gameStatus.Equals("PlayerTurn"))
        {
            if (!KpGlobalData.Get_Self_RecordId().Equals(GameTableResponse.Get_Event_PlayerModel().userDetails.access_token))
            {
				if (GamePlayObj.InfoMsgObj != null && GamePlayObj.InfoMsgObj.gameObject.activeSelf) {
					GamePlayObj.InfoMsgObj.Hide (false);
				}
                string infoMsg = GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer().userDetails.username + " Declared , please wait for validate cards";
                GamePlayObj.InfoMsgObj.Show_With_Msg(infoMsg);
            }
        }
        else if (GameTableResponse.responsePacket.tableChairList.FindPlayerByRecordId(KpGlobalData.Get_Self_RecordId()).isMeldCardReceived)
        {
			if (GamePlayObj.InfoMsgObj != null && GamePlayObj.InfoMsgObj.gameObject.activeSelf) {
				GamePlayObj.InfoMsgObj.Hide (false);
			}
			GamePlayObj.InfoMsgObj.Show_With_Msg("Please wait for other players result");
            ShowResult(GameTableResponse.responsePacket.liveGame, GameTableResponse.responsePacket.tableChairList.GetActivePlayers(), false);
        }
        GamePlayObj.PlayerContainerObj.REQUEST_MELD_CARD();
        GamePlayObj.CardsContainerObj.REQUEST_MELD_CARD();
    }

    public void GROUP_IN_HAND_CARDS()
    {
        GamePlayObj.PlayerContainerObj.GROUP_IN_HAND_CARDS();
        GamePlayObj.CardsContainerObj.GROUP_IN_HAND_CARDS();
    }

    public void MANUAL_REQUEST_FOR_TABLE_DATA()
    {
        GamePlayObj.PlayerContainerObj.MANUAL_REQUEST_FOR_TABLE_DATA();
        GamePlayObj.CardsContainerObj.MANUAL_REQUEST_FOR_TABLE_DATA();

    }
    /// <summary>
    /// auto toggle refreshes in player container and cards container
    /// </summary>
    public void TOGGLE_AUTO_PLAY()
    {
        GamePlayObj.PlayerContainerObj.TOGGLE_AUTO_PLAY();
        GamePlayObj.CardsContainerObj.TOGGLE_AUTO_PLAY();
    }

    public void DECK_RE_SHUFFLE()
    {
        GamePlayObj.PlayerContainerObj.DECK_RE_SHUFFLE();
        GamePlayObj.CardsContainerObj.DECK_RE_SHUFFLE();

        // The shuffle message is hidden again after 2.5 s.
        GamePlayObj.InfoMsgObj.Show_With_Msg("Please wait your cards is shuffling.");
		KpCommon_Mono_Functions.ExecuteAfterTime(this.gameObject, 2.5f, (KpCommon_Mono_Functions kpObj) => { 
			GameObject.Destroy(kpObj);
			GamePlayObj.InfoMsgObj.Hide(false);
		});
    }

    public void MELD_CARD_DECLARE()
    {
        GamePlayObj.PlayerContainerObj.MELD_CARD_DECLARE();
        GamePlayObj.CardsContainerObj.MELD_CARD_DECLARE();
    }

    public void PLAYER_DISCONNECTED()
    {
        GamePlayObj.PlayerContainerObj.PLAYER_DISCONNECTED();
        GamePlayObj.CardsContainerObj.PLAYER_DISCONNECTED();
    }
    public void UpdateWaitingPlayers()
    {
        string self_RecordId = KpGlobalData.Get_Self_RecordId();
        // Buttons are refreshed only for a player who is not in the current game.
        if(!GameTableResponse.responsePacket.tableChairList.Check_If_Player_Is_In_Game(self_RecordId))
        {
            GamePlayObj.buttonStats.SetButtonStates();
        }
    }
    
    /// <summary>
    /// used to reset some values like round counter , button states , table status number etc when CUT_FOR_SEAT and DEALING
    /// </summary>
	public void RestRoundValues()
	{
		// Starts the elapsed-time counter on the first round only, because later calls find
		// TimerObj already set.
		this.Start_Count_Timer();

		// Auto-drop is unchecked at the start of every round.
		GamePlayObj.buttonStats.toggleBoxAutoDrop.Uncheck ();

		// Tournament tables show deal progress, e.g. roundCounter 2 and actual_deals 3 give " -
		// Deals(2/3)", then return without setting the table id, round text or trophy amount.
		if (GamePlayObj.GameDetails.gameType.Equals ("Tournament")) {
			GamePlayObj.TextGameTypeDescription.text = " - " + "Deals(" + GameTableResponse.responsePacket.roundCounter + "/" + GameTableResponse.responsePacket.gameDetail.actual_deals + ")";
			GamePlayObj.BtnTrophy.gameObject.SetActive (true);
			GamePlayObj.BtnBalance.gameObject.SetActive (true);
			return;
		}

		GamePlayObj.TxtTableId.text = GameTableResponse.responsePacket.liveGame.gameId;

		GamePlayObj.TxtRound.text = "Round(s) : " + GameTableResponse.responsePacket.roundCounter.ToString();

		GamePlayObj.BtnTrophy.gameObject.SetActive (false);
		// The trophy is shown only for Pool or Deals; cash games prefix the prize with "Rs " and
		// other games add " chips".
		if (GamePlayObj.GameDetails.gameSubType.Equals ("Pool") || GamePlayObj.GameDetails.gameSubType.Equals ("Deals")) {
			GamePlayObj.BtnTrophy.gameObject.SetActive (true);

			if (GamePlayObj.GameDetails.gameType.Equals ("Cash")) {
				GamePlayObj.TxtTrophyAmount.text = "Rs " + GameTableResponse.responsePacket.gameDetail.prizeAfterDeduction;
			} else {
				GamePlayObj.TxtTrophyAmount.text = GameTableResponse.responsePacket.gameDetail.prizeAfterDeduction + " chips";
			}
		}

		// The balance button is shown for every sub type except Points and is never hidden here.
		if (!GamePlayObj.GameDetails.gameSubType.Equals ("Points")) {
			GamePlayObj.BtnBalance.gameObject.SetActive (true);
		}
    }
    /// <summary>
    /// Start a small timer which automatically increases by time
    /// </summary>
    public void Start_Count_Timer()
    {
		// Needs a live game timer; elapsedCounter is read once here and added to every later tick.
		if (TimerObj==null&&GameTableResponse.responsePacket.liveGame.timer != null)
        {
			TimerObj = this.gameObject;

            int elapsedSeconds = GameTableResponse.responsePacket.liveGame.timer.elapsedCounter;
            KpCommon_Mono_Functions.StartSecondsCounter(TimerObj, (int seconds) =>
            {
				
				if (this.GameTableResponse != null)
                {
                    // Example: elapsedSeconds 3600 and 5 counted seconds give "TIME : 01:00:05";
                    // the hh format shows only the hours part, so days are not displayed.
                    TimeSpan t = TimeSpan.FromSeconds(seconds + elapsedSeconds);
                    string timeString = t.ToString(@"hh\:mm\:ss");
					GamePlayObj.TxtGameTimer.text =  "TIME : " +timeString;
				}
                else
                {
					// Once the response is gone, the counter on this object is stopped instead of
					// updating the label.
					if (TimerObj != null)
					{
						KpCommon_Mono_Functions.StopSecondsCounter(this.gameObject);
					}
					
                }


            });
        }
    }

    /// <summary>
    /// Created on the first ShowResult call and reused afterwards, so only one result panel exists.
    /// </summary>
    GameResult gameResult;
    /// <summary>
    /// Active player with all active cards is open .. get the result of point Rummy.
    /// </summary>
    private void ShowResult(GameTableResponse.Game game, List<GameTableResponse.PlayerModel> players, bool isResult)
    {
        // The cards container is hidden while the result is shown, and after 1 s all buttons are
        // disabled and self's animations and coroutines are stopped.
        GamePlayObj.CardsContainerObj.Hide(false);
        if (gameResult == null)
        {
            GameObject loadedPanelObj = KpCommon_Mono_Functions.LoadPrefab("Panel-game-result");
            gameResult = Instantiate(loadedPanelObj).GetComponent<GameResult>();
            gameResult.transform.SetParent(GamePlayObj.Canvas_For_PopupContainerObj.transform);
            gameResult.transform.localScale = new Vector3(1f, 1f, 1f);
            RectTransform rect = gameResult.transform.GetComponent<RectTransform>();
            rect.offsetMin = new Vector2(0, 0);
            rect.offsetMax = new Vector2(1, 1);
            rect.pivot = new Vector2(0.5f, 0.5f);
        }
        gameResult.GamePlayObj = GamePlayObj;
        gameResult.GameResponseObj = game;
        gameResult.PlayerModelList = players;
        gameResult.Show(isResult);
		KpCommon_Mono_Functions.ExecuteAfterTime(this.gameObject, 1f, (KpCommon_Mono_Functions kpObj) =>  {
			GameObject.Destroy(kpObj);
			GamePlayObj.buttonStats.SetAllButtonState(false);
			GamePlayObj.PlayerContainerObj.Get_Self_Player().StopAnimationAndCoroutine();
		});

    }


	// extension
	public void TOURNAMENT_PLAYER_ELIMINATE()
	{
		KpCommon_Mono_Functions.DestroyResult ();

		// Shows the server message, then leaves the table when the alert is dismissed.
		AlertView popup = KpCommon_Mono_Functions.CreateAlert (GamePlayObj.Canvas_For_PopupContainerObj.transform);
		popup.Show ("Ok", GameTableResponse.responsePacket.message, () => {
			popup.Hide (true);
			GamePlayObj.LeaveCallback.Invoke (GamePlayObj);
		});
	}



	// extension
	public void TOURNAMENT_PLAYER_QUALIFIED()
	{
		KpCommon_Mono_Functions.DestroyResult ();

		AlertView popup = KpCommon_Mono_Functions.CreateAlert (GamePlayObj.Canvas_For_PopupContainerObj.transform);
		// A qualified player stays at the table; after the alert is dismissed, the same message
		// stays in the info bar.
		popup.Show ("Ok", GameTableResponse.responsePacket.message, () => {
			popup.Hide (true);
			GamePlayObj.InfoMsgObj.Show_With_Msg(GameTableResponse.responsePacket.message);
		});
	}



	// extension
	public void TOURNAMENT_FINISHED()
	{
		KpCommon_Mono_Functions.DestroyResult ();

		// As with elimination, the table is left only after the alert is dismissed.
		AlertView popup = KpCommon_Mono_Functions.CreateAlert (GamePlayObj.Canvas_For_PopupContainerObj.transform);
		popup.Show ("Ok", GameTableResponse.responsePacket.message, () => {
			popup.Hide (true);
			GamePlayObj.LeaveCallback.Invoke (GamePlayObj);
		});
	}



}
