/*
 * Runs the mobile lobby screen and moves the player between the lobby, the web view and a single
 * live game table. On Start it keeps the screen awake, shows the lobby, hooks its handlers into
 * the KpServerManager singleton, and requests the game list and the player info. Table updates,
 * chat and gifts from the server go only to the open GamePlay, and only when the table id matches.
 * Joining a game goes through a confirm alert, a join request, a switch to landscape, a short
 * delay, and then GotoGameScreen, which reuses or creates the GamePlay and lays it out. After a
 * reconnect, the chain of connect, then login, then FetchGameListCall asks the server whether the
 * open table is still joined, then rejoins it or removes it.
 */
using System;
using UnityEngine;

namespace Assets.Scripts
{
public class Dashboard_Mobile : BaseDashboard {

    /// <summary>
    /// Values written to SelectedContainer by Show_Lobby_Container and Show_Web_Container.
    /// </summary>
    private const int Index_Lobby = 0;
    private const int Index_Promotion = 1;
    private const int Index_Web = 2;
    /// <summary>
    /// Holds one of the Index_ constants for the container shown last.
    /// </summary>
    public int SelectedContainer;


    //Is Dashboard Loaded.
    bool isDashBoardLoaded = false;

    //----------Linked Objects.

    //DashboardHeader, which contains instances of (UserName, Balance, MainMenu)
    public DashboardHeader dashboardHeaderObj;
    //GameSelection Container,
    public GameSelectionContainer gameSelectionContainerObj;

    //Footer, which contains instances of (Lobby, Tournament, UFriends, Notifications)
    public DashboardFooter dashboardFooterObj;

    //MenuContainer
    public MenuContainer menuContainerObj;
    //WEB Container
    public WebContainer WebContainer;

    //GameListHeader
    public GameListHeader gameListHeaderObj;
    //GameListContainer
    public GameListContainer gameListContainerObj;


    //Tournaments list container.
    public GameObject tournamentsContainerObj;
    public TournamentListHeader tournamentListHeaderObj;
    public TournamentListVC tournamentListVCObj;

    //----------

    //Contain the contents of the game list.
    public GameListResponse gameListResponseObj;


    //GamePlay Container Where the game-view is attached.
    public GameObject GamePlayContainer;
    //The GameView is attached. Playing instance.
    GamePlay GamePlayObj;


    // Use this for initialization
    void Start () {

        	// Keeps the display from dimming while the lobby or a table is open.
        	Screen.sleepTimeout = SleepTimeout.NeverSleep;

        
        // Called before the fetches below, so the header first shows the cached
        // KpGlobalData.PlayerInfoData until the fresh player info arrives.
        Show_Lobby_Container();

        // These handlers are assigned with =, so each one replaces any handler the shared manager
        // held before.
        KpServerManager.Instance.GameTableResponseCallback = UpdateTableCallback;
        KpServerManager.Instance.TableGroupStaticsCallback = TableGroupStaticsCallback;
        KpServerManager.Instance.LoginSignUpCallback = LoginSignUpCallback;
        KpServerManager.Instance.SFSConnectedCallback = SFSConnectedCallback;
        KpServerManager.Instance.ChatMsgResponseCallback = ChatMsgResponseCallback;
        KpServerManager.Instance.GiftMsgResponseCallback = GiftMsgResponseCallback;
        	FetchGameList();
        	FetchPlayerInfo();


        // Runs the location check once on start; cash joins run it again in
        // Lobby_PlayButtonCallback.
        KpCommon_Mono_Functions.isValidLocation(gameObject);
    }

    public void ChatMsgResponseCallback(ChatMsgResponse chatMsgResponse)
    {
                // Drops chat for any other table, and drops all chat when no table is open.
                if (GamePlayObj != null && GamePlayObj.TableId.Equals(chatMsgResponse.responsePacket.tableId))
                {
                    GamePlayObj.PlayerContainerObj.CHAT_MSG(chatMsgResponse);
                }
    }
    

    public void GiftMsgResponseCallback(GiftMsgResponse giftMsgResponse)
    {
                // Same table-id filter as chat: gifts for other tables are dropped.
                if (GamePlayObj != null && GamePlayObj.TableId.Equals(giftMsgResponse.responsePacket.tableId))
                {
                    GamePlayObj.PlayerContainerObj.GIFT_MSG(giftMsgResponse);
                }
    }

    void TableGroupStaticsCallback(TableGroupStaticsResponse obj)
    {
    }


    void SFSConnectedCallback()
    {
        // A login is requested once the connection callback fires, and its completion leads back
        // into LoginSignUpCallback and then FetchGameListCall.
        KpServerManager.Instance.DirectLogin(LoginSignUpCallback);
    }

    void LoginSignUpCallback(bool success, int errorCode, PlayerInfoResponse pModel)
    {
        // Ignores success and errorCode, so the table check below runs after every login result.
        FetchGameListCall();
    }

    public void FetchGameListCall()
    {
        // Does nothing in the lobby; it only runs while a table view exists.
        if (GamePlayObj!=null)
        {
            var alreadyJoinedGameReq = new AlreadyJoinedGameRequest();
            // Reads the access token from the cached player info, so PlayerInfoData must already
            // be loaded.
            alreadyJoinedGameReq.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
            KpServerManager.Instance.AlreadyJoinedGameRequest(alreadyJoinedGameReq, obj =>
            {
                // errorCode is compared as a string; any value other than "0" leaves the open
                // table as it is.
                if (obj.errorCode == "0")
                {
                    var res = obj.responsePacket.alreadyJoinedGameBeans;
                    // If the open table is no longer among the joined games, the view is removed;
                    // otherwise it asks to rejoin.
                    var gameObj = obj.FindGameById(GamePlayObj.TableId);
                    if (gameObj == null)
                    {
                        GamePlayObj.RemoveGame();
                    }
                    else
                    {
                        GamePlayObj.SendServerRequest("EXISTING_PLAYER_REJOIN_TABLE");
                    }
                }  
           
            });
        }
    }

    //Fetch GameList API request.
    void FetchGameList()
    {
        // The loader stays up until the list response arrives.
        var loader = KpCommon_Mono_Functions.CreateLoader(transform);
        loader.Show("Fetching data");
        FetchGameList((GameListResponse obj) =>
            {
                loader.Hide();
                // Stored before showGameList because GameListContainer.UpdateGameList reads this
                // field for its filtering.
                gameListResponseObj = obj;
                gameSelectionContainerObj.showGameList();
                
            });
    }

    //Fetch PlayerInfo API request.
    void FetchPlayerInfo()
    {
        FetchPlayerInfo(PlayerInfoCallback);
    }

    // Update is called once per frame
    void Update () {
        //If the Device Back Buton is pressed and the current view is the active one.
        if (Input.GetKeyDown (KeyCode.Escape) && gameObject.activeSelf) {
            // Escape is the device back button; it quits only when this view is active.
            KpCommon_Mono_Functions.QuitApp (transform);
        }
    }


    /// <summary>
    /// The first table entry waits 2 seconds and later ones wait 1 second; ReJoinGame and
    /// Lobby_PlayButtonCallback share this flag, so whichever runs first uses up the longer wait.
    /// </summary>
    bool isInitialGamePlay = true;

    //When the game subscreen is loaded again when refreshing.
    public void ReJoinGame(AlreadyJoinedGameResponse.AlreadyJoinedGameBean obj)
    {
        var timeInterval = 1f;
        if (isInitialGamePlay)
        {
            isInitialGamePlay = false;
            timeInterval = 2f;
        }

        // Switches the orientation first, so the delay below gives the rotation time before the
        // game view is built.
        KpCommon_Mono_Functions.setScreen_To_LandScape();
        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, timeInterval, kpObj =>
            {
                Destroy(kpObj);
                // The timer object is destroyed first; because GotoGameScreen reuses a view with
                // the same table id, a rejoin sends its request to the existing view.
                GotoGameScreen(obj.tableId, obj.responsePacket).SendServerRequest("EXISTING_PLAYER_REJOIN_TABLE", obj.userGameToken);
                
            });
    }
    





	//PlayButtonCallback form Lobby Screen.
	public void Lobby_PlayButtonCallback(GameListResponse.ResponsePacket pModel)
	{
        // For cash games, a failed location check ends here without showing the join alert.
        if (pModel.gameType.Equals("Cash") &&!KpCommon_Mono_Functions.isValidLocation(gameObject))
        {
            return;
        }
		AlertView alertView = KpCommon_Mono_Functions.CreateAlert(transform);
		string message = "";
        // Points games show the point value, Deals games show the deal count, and all other
        // subtypes show gameTitle; for example, a Points game with pointValue 0.5 shows
        // "Points(0.5)".
        if (pModel.gameSubType.Equals("Points"))
        {
            message = "Do you want to join game of type :-  " + pModel.gameSubType + "(" + pModel.pointValue + "), Entry - " + pModel.getEntryFee();
        }
        else   if (pModel.gameSubType.Equals("Deals"))
        {
            message = "Do you want to join game of type :-  " + pModel.gameSubType + "(" + pModel.deals + "), Entry - " + pModel.getEntryFee();
        }else
        {
            
            message="Do you want to join game of type :-  "+ pModel.gameTitle+ ", Entry - "+ pModel.getEntryFee();

        }
		

        alertView.Show("Join", "Cancel", message,
			() => {
				
                
				// Hide(false) keeps the alert, so the error branch can turn it back on and reuse
				// it.
				alertView.Hide(false);

				
				var loader = KpCommon_Mono_Functions.CreateLoader(transform);
				loader.Show("Joining game");

                // The global data is set before the join request is sent.
                KpGlobalData.SetGlobalData(pModel.token, null, null, pModel.gameType);
				JoinTableRequest(pModel, obj =>
					{
						KpCommon_Mono_Functions.DestroyLoader();

						// On success, the confirm alert is destroyed, the screen turns to
						// landscape, and after the delay the table view is opened and sends
						// TAKE_SEAT.
						if (obj.errorCode.Equals("0"))
						{
							KpCommon_Mono_Functions.DestroyAlert();
                            KpCommon_Mono_Functions.setScreen_To_LandScape();
                        
                            var timeInterval  = 1f;
                            if (isInitialGamePlay)
                            {
                                isInitialGamePlay = false;
                                timeInterval = 2f;
                            }

                            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject,timeInterval, kpObj =>
								{
									Destroy(kpObj);
									GotoGameScreen(obj.responsePacket, pModel).SendServerRequest("TAKE_SEAT");
								});

						}
						else
						{
							var errorMsg = obj.message;
							// Turned back on because the alert was hidden when Join was pressed.
							alertView.gameObject.SetActive(true);
							alertView.Show("Ok", errorMsg, () => alertView.Hide());
						}

					});

			}, 
			() =>
			{
				alertView.Hide();
			});


	}


	GamePlay GotoGameScreen(string pTableId, GameListResponse.ResponsePacket pModel)
	{
		GamePlay gameView = null;
		// Reuses the open view when the table id matches; otherwise a new prefab instance becomes
		// GamePlayObj.
		if (GamePlayObj!=null && GamePlayObj.TableId.Equals(pTableId))
		{
			gameView = GamePlayObj;
		}
		else
		{
            gameView = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-gameplay").GetComponent<GamePlay>().gameObject).GetComponent<GamePlay>();

            gameView.TableId = pTableId;
            // GameId gets the same value as TableId.
            gameView.GameId = pTableId;
            gameView.GameDetails = pModel;
            GamePlayObj = gameView;
        }

        ShowGamePlay(gameView);

		return gameView;

	}

    void ShowGamePlay(GamePlay pGamePlay)
    {
    
           pGamePlay.IsSelected = true;
        
        // Leaving the table routes to LeaveTableCallback, which hides the view and returns to the
        // lobby.
        pGamePlay.LeaveCallback = LeaveTableCallback;
        var playerContainer = pGamePlay.gameObject;
		// SetParent keeps world scale by default, so the local scale is reset to 1 to match the
		// container.
		playerContainer.transform.SetParent(GamePlayContainer.transform);
		playerContainer.transform.localScale = new Vector3(1, 1, 1);

		var playerContainerRect = playerContainer.transform.GetComponent<RectTransform>();
		// Offsets of (0,0) and (1,1) place the rect's edges at its anchors, or one unit past them
		// at the top right, with a centred pivot.
		playerContainerRect.offsetMin = new Vector2(0, 0);      
		playerContainerRect.offsetMax = new Vector2(1, 1);
		playerContainerRect.pivot = new Vector2(0.5f, 0.5f);

		// The first child Canvas gets the same offsets and pivot as its parent.
		var gamePlayCanvasObj = playerContainer.GetComponentInChildren<Canvas>().gameObject.transform;
		var GamePlayRect = gamePlayCanvasObj.GetComponent<RectTransform>();
		GamePlayRect.offsetMin = new Vector2(0, 0);      
		GamePlayRect.offsetMax = new Vector2(1, 1);
		GamePlayRect.pivot = new Vector2(0.5f, 0.5f);

        GamePlayContainer.SetActive(true);

		// Shown only after the container is active.
		pGamePlay.Show();


    }




    //Promotion Play Now Callback.
    void Promo_PlayNowCallback()
    {
        // Play Now from a promotion returns to the lobby.
        Menu_Lobby_CallBack();
    }


    //Menu MyAccount Callback.
    void Menu_MyAccount_CallBack()
    {
        Show_Web_Container();
    }

    //Menu Lobby Callback.
    void Menu_Lobby_CallBack()
    {
        Show_Lobby_Container();
    }

    //Menu Menu_Logout Callback.
    void Menu_Logout_CallBack()
    {

    }


    //On Leave Game Callback.
    void LeaveTableCallback(GamePlay pGamePlay)
    {
        // Hide(true) is called on the leaving view before the lobby is shown.
        pGamePlay.Hide(true);
        Show_Lobby_Container();
    }


    //Show Lobby View.
    void Show_Lobby_Container()
    {
        SelectedContainer = Index_Lobby;

        // Re-applies the cached player info to the header.
        PlayerInfoCallback(KpGlobalData.PlayerInfoData);
    }


    void Show_Web_Container()
    {
        WebContainer.Show();
        SelectedContainer = Index_Web;
    }
        
     
    void PlayerInfoCallback(PlayerInfoResponse pResponse)
    {
        try
        {
            // A null response or a null packet is ignored; an exception while updating brings up
            // an alert whose OK button logs out.
            if (pResponse != null && pResponse.responsePacket != null)
            {
                    KpGlobalData.PlayerInfoData = pResponse;
                    dashboardHeaderObj.UpdatePlayerInfo(pResponse);
            }
        }
        catch (Exception)
        {
         
                    AlertView alertView = KpCommon_Mono_Functions.CreateAlert(transform);
                    alertView.Show("Ok", "App will logout, some error occurred in fetching data.",
                    () =>
                    {
                        menuContainerObj.Logout();
                        alertView.Hide(false);
                    });
        }
    }





	//Forwards table updates to the playing instance.
	void UpdateTableCallback(GameTableResponse pResponse)
	{
        // Only updates for the open table are forwarded; all others are dropped.
        if (GamePlayObj != null && GamePlayObj.TableId.Equals(pResponse.responsePacket.tableId))
	   {
		GamePlayObj.UpdateTableCallback(pResponse);
	   }
	}

    
}
}
