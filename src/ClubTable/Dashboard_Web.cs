/*
 * Drives a lobby screen that lists rummy tables fetched from a server and opens each joined table
 * as a GamePlay panel inside the same scene. Start wires the buttons and filter toggles, registers
 * handlers on the KpServerManager singleton, and then requests the game list, the player profile
 * and server statistics. The toggles set three selection strings. RefreshGameList reads them to
 * pick among the per-type lists that SetGameList fills, narrows the result to cash or practice
 * games, and hands it to GameListVC. Open tables live in GamePlayList: GotoGameScreen creates or
 * reuses one per table id, ShowGamePlay parents and shows it, and chat, gift and table updates
 * from the server are routed to the entry with the matching id. Device-type string checks choose
 * between in-scene navigation and calling script in the hosting web page.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using KpSceneManager;
using Assets.Scripts;


public class Dashboard_Web : BaseDashboard {
    /// <summary>
    /// Selection state read by RefreshGameList. The starting values pick cash Points games with
    /// subtype "13", which matches the filter panels Start leaves visible before any toggle fires.
    /// </summary>
    private string SelectedGameCatType = "Cash";
    private string SelectedGameType = "Points";
    private string SelectedGameSubType = "13";

    public GameObject DashboardPanel;

    public KpGamePlayList GamePlayList;

    public GameListVC GameListVC;
    public GameTabListVC GameTabListVC;

    private string TAG = "DASHBOARD_WEB";

    public GameObject GamePlayContainer;

    public Button BtnLobby;

    public Button BtnProfile;
    public Text TxtUserName;
    public Image ImgProfile;

    public Text TxtFunChips;
    public Button BtnAddFunChips;

    public GameObject imgFunChip;
    public GameObject imgFunChipRotate;

    public Button BtnAddCash;
    public Text TxtCashAmount;

    public Text TxtBonusAmount;
    public Button BtnReedeemBonus;

    public Button BtnOnlinePlayer;
    public Text TxtOnlinePlayer;

    public Button BtnAlreadyJoinedGames;

    public Button BtnLevel;
    public Image imgLevel;
    public Text TxtLevel;

    public Button BtnLogout;

    /// <summary>
    /// Points at the most recently opened joined-games panel, since each BtnAlreadyJoinedGames
    /// click instantiates a new one. MyJoinedGameList_PlayButtonCallback hides whichever instance
    /// this holds.
    /// </summary>
    public MyJoinedGame MyJoinedGame;

    // Filters
    public Button BtnFilter;
    public Toggle Toggle_BtnPFC;
    public Text Toggle_TextPFC;
    public Toggle Toggle_BtnPFF;
    public Text Toggle_TextPFF;
    public Toggle Toggle_BtnTournament;
    public Text Toggle_TextTournament;
    public Toggle Toggle_PointsRummy13;
    public Toggle Toggle_PoolRummy;
    public Toggle Toggle_DealRummy;
    public Toggle Toggle_PointsRummy21;
    public Text TxtHeader_Deck;
    public Text TxtHeader_PointsPrize_Value;

    public Text TxtTotalTables;

    // POOL & DEAL FILTERS
    public Image filterPlayersContainer;
    public Image filterDeckContainer;
    public Image filterBetContainer;
    public Image filterDealContainer;
    public Image filterPoolContainer;

    public Toggle Toggle_FilterPlayers2;
    public Toggle Toggle_FilterPlayers4;
    public Toggle Toggle_FilterPlayers6;
    public Toggle Toggle_FilterDeck1;
    public Toggle Toggle_FilterDeck2;
    public Toggle Toggle_FilterDeck3;
    public Toggle Toggle_FilterBetL;
    public Toggle Toggle_FilterBetM;
    public Toggle Toggle_FilterBetH;
    public Toggle Toggle_FilterDeal2;
    public Toggle Toggle_FilterDeal3;
    public Toggle Toggle_FilterDeal6;
    public Toggle Toggle_FilterPool101;
    public Toggle Toggle_FilterPool201;

    /// <summary>
    /// Per-type slices of the last fetched game list, assigned by SetGameList. RefreshGameList
    /// reads them to build the visible list, and TableGroupStaticsCallback updates activePlayers on
    /// their entries in place.
    /// </summary>
    public List<GameListResponse.ResponsePacket> List_Points_Rummy_13_Card;
    public List<GameListResponse.ResponsePacket> List_Pool_101_Rummy;
    public List<GameListResponse.ResponsePacket> List_Pool_201_Rummy;
    public List<GameListResponse.ResponsePacket> List_Deal_2_Rummy;
    public List<GameListResponse.ResponsePacket> List_Deal_4_Rummy;
    public List<GameListResponse.ResponsePacket> List_Deal_6_Rummy;

    /// <summary>
    /// RefreshGameList reads a Text component from this object to show the empty-list message, so
    /// the object must carry one.
    /// </summary>
    public GameObject gameObjectEmpty;

    /// <summary>
    /// Passed to Deactivate_All each time the open tables are hidden, whether for the lobby or
    /// before showing one table.
    /// </summary>
    public float GamePlay_Z_Order = -11;

    #region UNITY_CALLBACKS
    // Use this for initialization
    void Start()
    {
        // In a WebGL build, ExternalEval runs this as script in the hosting page, which tells the
        // page that the scene has started.
        Application.ExternalEval("OnUnitySceneStart()");

        // The pool and deal filter rows start hidden because the default game type is Points. The
        // Pool and Deal toggles reveal their own row and hide the other.
        filterPoolContainer.gameObject.SetActive(false);
        filterDealContainer.gameObject.SetActive(false);



        // Created in Start, not Awake. Update reads GamePlayList.Count, and Unity first calls
        // Update after Start has run, so the list already exists by then.
        GamePlayList = new KpGamePlayList();

        // Row play buttons and tab clicks from the two list views are routed back into this class.
        GameListVC.PlayButtonCallback = PlayButtonDidClicked;
        GameTabListVC.GameTabCallback = GameTabCallback;

        // Button Events
        BtnLobby.onClick.AddListener(delegate
        {
            KpSoundManager.Instance.Play_AS_Click();
            // ShowLobby hides every open table. SetUserChips then redraws the wallet labels from
            // the cached KpGlobalData.PlayerInfoData without contacting the server.
            ShowLobby();
            SetUserChips();
        });

        BtnProfile.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
            // Opens an external page and changes no state in the scene.
            Application.OpenURL("https://game-portal.example/mobile_app/account");
        });

        BtnReedeemBonus.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
            Application.OpenURL("https://game-portal.example/mobile_app/deposit");
        });
        
        BtnAddCash.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
            Application.OpenURL("https://game-portal.example/mobile_app/deposit");
        });

        // Only plays the click sound. The online-player text itself is set by
        // ServerStaticsCallback.
        BtnOnlinePlayer.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
        });

        BtnAlreadyJoinedGames.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
            // Each click builds a fresh joined-games panel from the "MyGameContainer" prefab and
            // parents it under DashboardPanel. Its play button reuses the same rejoin path as a
            // tournament launch.
            GameObject pObj = KpCommon_Mono_Functions.LoadPrefab("MyGameContainer");
            MyJoinedGame = Instantiate(pObj).GetComponent<MyJoinedGame>();
            MyJoinedGame.PlayButtonCallback = MyJoinedGameList_PlayButtonCallback;
            MyJoinedGame.transform.SetParent(DashboardPanel.transform);
            MyJoinedGame.transform.localScale = new Vector3(1,1,1);
            var t = MyJoinedGame.transform.GetComponent<RectTransform>();
            // These offsets are relative to whatever anchors the prefab defines, so the panel's
            // final size depends on the prefab's anchor setup.
            t.offsetMin = new Vector2(0,0);
            t.offsetMax = new Vector2(1,1);
            t.pivot = new Vector2(0.5f, 0.5f);
            MyJoinedGame.Show();
        });

        BtnLevel.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
        });

        BtnLogout.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
            logout();
        });

        BtnAddFunChips.onClick.AddListener(delegate {
            KpSoundManager.Instance.Play_AS_Click();
            // The rotating chip icon replaces the static one while the refresh is pending. Both
            // reply branches swap the icons back, so the spinner stops on success and on error
            // alike.
            imgFunChipRotate.SetActive(true);
            imgFunChip.SetActive(false);
            RefreshPracticeChips(delegate (RefreshPracticeChipsResponse obj)
            {
                // An errorCode of "0" is the success test used for every server reply in this
                // class.
                if(obj.errorCode == "0")
                {
                    // The cached balance is passed through ConvertToFloat and saved with KpPrefs,
                    // so the stored login data carries the new value. The label below shows the
                    // raw server string.
                    KpGlobalData.PlayerInfoData.responsePacket.wallet_account.fun_chips = "" + KpCommon_Functions.ConvertToFloat(obj.responsePacket.fun_chips);
                    KpPrefs.Set_LoggedInUserData(KpGlobalData.PlayerInfoData);
                    TxtFunChips.text = obj.responsePacket.fun_chips;
                    imgFunChipRotate.SetActive(false);
                    imgFunChip.SetActive(true);
                }
                else
                {
                    var alertView = KpCommon_Mono_Functions.CreateAlert(transform);
                    alertView.Show("Ok", obj.message, () => {
                        alertView.Hide();
                    });
                    imgFunChipRotate.SetActive(false);
                    imgFunChip.SetActive(true);
                }
            });
        });

        BtnFilter.onClick.AddListener(delegate {
        });

        // Filters
        Toggle_PointsRummy13.onValueChanged.AddListener(delegate(bool isOn) { 
            KpSoundManager.Instance.Play_AS_Click();
            // onValueChanged also fires when a toggle is switched off. Acting only when isOn means
            // the selection changes and the list refreshes once per choice, while the click sound
            // plays on both transitions.
            if (isOn){
            // The two column headers are relabelled per game type: "Decks"/"Points Value" for
            // Points, "Type"/"Prize" for Pool, and "Deals"/"Prize" for Deals.
            TxtHeader_Deck.text = "Decks";
            TxtHeader_PointsPrize_Value.text = "Points Value";
            SelectedGameType = "Points";
            SelectedGameSubType = "13";
            RefreshGameList();

            filterPoolContainer.gameObject.SetActive(false);
            filterDealContainer.gameObject.SetActive(false);
            }
        });

        Toggle_PoolRummy.onValueChanged.AddListener(delegate(bool isOn) {
            KpSoundManager.Instance.Play_AS_Click();
           if (isOn){
			TxtHeader_Deck.text = "Type";
			TxtHeader_PointsPrize_Value.text = "Prize";
            SelectedGameType = "Pool";
			// The subtype is set to "101", but RefreshGameList hands on the 101 and 201 pool lists
			// together for the Pool type.
			SelectedGameSubType = "101";
            RefreshGameList ();

            filterPoolContainer.gameObject.SetActive(true);
            filterDealContainer.gameObject.SetActive(false);
           }
		});



        Toggle_DealRummy.onValueChanged.AddListener(delegate(bool isOn) {
            KpSoundManager.Instance.Play_AS_Click();
            if (isOn){
            TxtHeader_Deck.text = "Deals";
            TxtHeader_PointsPrize_Value.text = "Prize";
            // The string "Deals" must match the check in RefreshGameList exactly, or that branch
            // is never taken.
            SelectedGameType = "Deals";
            SelectedGameSubType = "2";
            RefreshGameList();

            filterPoolContainer.gameObject.SetActive(false);
            filterDealContainer.gameObject.SetActive(true);
            }
        });



        Toggle_BtnPFC.onValueChanged.AddListener(delegate(bool isOn) { 
            KpSoundManager.Instance.Play_AS_Click();
            if (isOn){
            // A selected category label turns white and a deselected one turns black.
            Toggle_TextPFC.color = Color.white;
            SelectedGameCatType = "Cash";
            RefreshGameList();
            }
            else{
                Toggle_TextPFC.color = Color.black;
            }
        });
        Toggle_BtnPFF.onValueChanged.AddListener(delegate(bool isOn) {
            KpSoundManager.Instance.Play_AS_Click();
            if (isOn){
			Toggle_TextPFF.color = Color.white;
			// RefreshGameList treats any category other than "Cash" as practice, so this value
			// reaches Get_Practice_GameList.
			SelectedGameCatType = "Practice";
			RefreshGameList ();
            }
            else{
				Toggle_TextPFF.color = Color.black;	
            }
		});
        // The tournament toggle only recolours its label. It neither changes SelectedGameCatType
        // nor refreshes the list.
        Toggle_BtnTournament.onValueChanged.AddListener(delegate(bool isOn) {
            KpSoundManager.Instance.Play_AS_Click();
            if (isOn)
            {
                Toggle_TextTournament.color = Color.white;
                return;
            }
            Toggle_TextTournament.color = Color.black;
        });

        // These are plain assignments on the shared server singleton, so they replace any handler
        // set before. The most recently started dashboard receives every later table, statistics,
        // login, chat and gift message.
        KpServerManager.Instance.GameTableResponseCallback = UpdateTableCallback;
        KpServerManager.Instance.TableGroupStaticsCallback = TableGroupStaticsCallback;

        KpServerManager.Instance.LoginSignUpCallback = LoginSignUpCallback;
        // Once the SFS connection is up, the handler logs in again directly. LoginSignUpCallback
        // then reconciles the open tables through FetchGameListCall.
        KpServerManager.Instance.SFSConnectedCallback = SFSConnectedCallback;

        KpServerManager.Instance.ChatMsgResponseCallback = ChatMsgResponseCallback;
        KpServerManager.Instance.GiftMsgResponseCallback = GiftMsgResponseCallback;

        // Load Dashboard
        FetchGameList ();
		FetchPlayerInfo ();

        ServerStaticsRequest();
    }

    public void ChatMsgResponseCallback(ChatMsgResponse chatMsgResponse)
    {
        // Chat for a table that is not open here finds no GamePlay and is dropped.
        GamePlay obj = GamePlayList.Get_Obj_With_TableId(chatMsgResponse.responsePacket.tableId);
        if (obj != null)
        {
            obj.PlayerContainerObj.CHAT_MSG(chatMsgResponse);
        }
    }

    public void GiftMsgResponseCallback(GiftMsgResponse giftMsgResponse)
    {
        // Gift messages use the same table-id routing as chat and are dropped when no matching
        // table is open.
        GamePlay obj = GamePlayList.Get_Obj_With_TableId(giftMsgResponse.responsePacket.tableId);
        if (obj != null)
        {
            obj.PlayerContainerObj.GIFT_MSG(giftMsgResponse);
        }
    }

    void SFSConnectedCallback()
    {
        // Called after the SFS connection is established, this logs in again and hands the result
        // to LoginSignUpCallback.
        KpServerManager.Instance.DirectLogin(LoginSignUpCallback);
    }

    void ServerStaticsRequest()
    {
        var request = new ServerStaticsRequest();
        // The request's userId field carries the player's access token, not a separate user id.
        request.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.userName = KpGlobalData.PlayerInfoData.responsePacket.username;

        KpServerManager.Instance.ServerStaticsRequest(request, ServerStaticsCallback);
    }

    void ServerStaticsCallback(ServerStaticsResponse obj)
    {
        // The null check lets a dashboard without an online-player label run without error.
        if (TxtOnlinePlayer != null)
        {
            TxtOnlinePlayer.text = obj.totalOnlinePlayers;
        }
    }

    /// <summary>
    /// Finds the first entry whose token matches the statistics message, sets its activePlayers (a
    /// token T with totalActivePlayers "5" sets that entry's activePlayers to "5"), and then
    /// rebuilds the visible list. The break means that only the first match is updated when a token
    /// appears in more than one list.
    /// </summary>
    void TableGroupStaticsCallback(TableGroupStaticsResponse obj)
    {
        List<GameListResponse.ResponsePacket> temporaryList = new List<GameListResponse.ResponsePacket>();
        temporaryList.AddRange(List_Points_Rummy_13_Card);
        temporaryList.AddRange(List_Pool_101_Rummy);
        temporaryList.AddRange(List_Pool_201_Rummy);
        temporaryList.AddRange(List_Deal_2_Rummy);
        temporaryList.AddRange(List_Deal_6_Rummy);

        foreach (var val in temporaryList)
        {
            if(val.token.Equals(obj.token))
            {
                val.activePlayers = obj.totalActivePlayers;
                break;
            }
        }

        RefreshGameList();
    }

    public void MyJoinedGameList_PlayButtonCallback(AlreadyJoinedGameResponse.AlreadyJoinedGameBean obj)
    {
        // The lookup must happen before GotoGameScreen, which adds the table to GamePlayList.
        // Afterwards the check could not tell a newly created table from one that was already
        // open.
        GamePlay pTarget = GamePlayList.Get_Obj_With_TableId(obj.tableId);

        GamePlay tmpGamePlay = GotoGameScreen(obj.tableId, obj.responsePacket);

        // Only a table that was not already open asks the server to rejoin. Reopening a table that
        // is already in the list just brings it to the front.
        if (pTarget == null)
        {
            tmpGamePlay.SendServerRequest("EXISTING_PLAYER_REJOIN_TABLE");
        }

        if (MyJoinedGame != null)
        {
            MyJoinedGame.Hide();
        }
    }

	void LoginSignUpCallback(bool pSuccess , int pResultCode, PlayerInfoResponse pResponse)
	{
        // The login result and its parameters are ignored. Every login reply, including a failed
        // one, triggers the reconcile.
        FetchGameListCall();

    }

    public void FetchGameListCall()
    {
        AlreadyJoinedGameRequest pRequest = new AlreadyJoinedGameRequest();
        pRequest.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;

        KpServerManager.Instance.AlreadyJoinedGameRequest(pRequest, delegate (AlreadyJoinedGameResponse obj)
        {
            if (obj.errorCode == "0")
            {
                List<AlreadyJoinedGameResponse.AlreadyJoinedGameBean> joinedGameBeans = obj.responsePacket.alreadyJoinedGameBeans;

                // Reconciles the open tables with the server's joined-games list. A table the
                // server no longer lists is removed, and every table it still lists sends a rejoin
                // request.
                foreach (GamePlay item in GamePlayList)
                {
                    var joinedGame = obj.FindGameById(item.TableId);
                    if (joinedGame == null)
                    {
                        item.RemoveGame();
                    }
                    else
                    {
                        item.SendServerRequest("EXISTING_PLAYER_REJOIN_TABLE");
                    }
                }
            }

        });

    }
	/// <summary>
	/// In tournament mode the game list is never fetched. A packet is built from
	/// KpGlobalData.GameId and the fixed values below, then opened as a joined game. The loader
	/// closes after one second, and the timer callback destroys the helper component it is given.
	/// </summary>
	void FetchGameList ()
	{
        Loading loading = KpCommon_Mono_Functions.CreateLoader(transform);
		loading.Show ("Fetching data");

        if (KpGlobalData.GameType.Equals("Tournament"))
        {
            var data = new GameListResponse.ResponsePacket();
            data.token = KpGlobalData.GameId;
            data.gameType = "Tournament";
            data.gameTitle = "Tournament";
            data.gameSubType = "Deals";
            data.numberOfCards = "13";
            data.numberOfDeck = "2";
            data.seats = "6";
            data.pointValue = 0;
            data.entryFee = "";
            data.poolGameType = "";
            data.poolDealPrize = "";
            data.prizeAfterDeduction = "";
            data.deals = "6";
            data.activePlayers = "0";
            data.isSelected = true;
            AlreadyJoinedGameResponse.AlreadyJoinedGameBean bean = new AlreadyJoinedGameResponse.AlreadyJoinedGameBean();
            bean.tableId = KpGlobalData.GameId;
            bean.userGameToken = KpGlobalData.GetGameToken();
            bean.responsePacket = data;
            // This is the table's first opening, so pTarget is null and
            // MyJoinedGameList_PlayButtonCallback sends EXISTING_PLAYER_REJOIN_TABLE.
            MyJoinedGameList_PlayButtonCallback(bean);
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions kpObj)
            {
                Destroy(kpObj);
                loading.Hide();
            });

            return;
        }

        // Calls the base-class overload that takes a callback. The list is stored and filtered
        // before the platform-specific handling.
        FetchGameList(delegate(GameListResponse obj)
        {
            loading.Hide();
            SetGameList(obj.responsePacket);
            // On WebGL the lobby stays hidden and the game whose id matches KpGlobalData.GameId is
            // joined directly. If no such game is found, an alert is shown and the hosting page is
            // told to exit.
            if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
            {
                DashboardPanel.SetActive(false);
                GameListResponse.ResponsePacket val = obj.GetGameWithID(obj.responsePacket, KpGlobalData.GameId);
                if(val != null)
                {
                    PlayButtonDidClicked(val);
                }
                else
                {
                    var alertCreator = KpCommon_Mono_Functions.CreateAlert(transform);
                    alertCreator.Show("Ok", "This game is not available.", () => {
                        alertCreator.Hide();
                        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
                        {
                            Application.ExternalEval("OnAppExit()");
                        }
                    });
                }
            }
            else
            {
                DashboardPanel.SetActive(true);
            }
        });
    }

	void FetchPlayerInfo ()
	{
        // Fetch Player Profile
        FetchPlayerInfo(PlayerInfoCallback);
    }

    #endregion

    /// <summary>
    /// The screen size seen in the previous frame, seeded in Awake so the first Update does not
    /// report a change.
    /// </summary>
    private Vector2 lastScreenSize;
    void Awake() 
    {
        lastScreenSize = new Vector2(Screen.width, Screen.height);
        // Keeps the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
	void Update () 
    {
        Vector2 resolution = new Vector2(Screen.width, Screen.height);
        // Runs only on frames where the width or height changes, for example when a 1280x720
        // window is resized to 1920x1080.
        if(lastScreenSize != resolution)
        {
            lastScreenSize = resolution;
            for(int i = 0; i < GamePlayList.Count; i++)
            {
                var TempGamePlay = GamePlayList[i] as GamePlay;
                if(TempGamePlay != null)
                {
                    // Only the selected table is touched. Its z position is reset to 0 after a
                    // 0.01-second delay, not in this frame. TempGamePlay is declared inside the
                    // loop, so each delayed callback captures its own table.
                    if(TempGamePlay.IsSelected)
                    {
                        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.01f, delegate (KpCommon_Mono_Functions kpObj)
                        {
                            Destroy(kpObj);
                            TempGamePlay.transform.position = new Vector3(TempGamePlay.transform.position.x, TempGamePlay.transform.position.y, 0);                              
                        });
                    }
                }
            }
        }
    }

    void FixedUpdate() 
    {
        
    }

    #region PRIVATE_METHODS

    /// <summary>
    /// On iOS, Android and desktop builds the player confirms before joining. Every other device
    /// type joins at once. Either way a successful reply opens the table under the server-returned
    /// table id and sends TAKE_SEAT.
    /// </summary>
    void PlayButtonDidClicked(GameListResponse.ResponsePacket pModel){
        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS")
            || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID")
            || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN")
            || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX"))
        {
            KpSoundManager.Instance.Play_AS_Click();

            var alertView = KpCommon_Mono_Functions.CreateAlert(transform);
            alertView.Show("Join", "Cancel", "Do you want to join game of type :-  " + pModel.gameTitle + ", " + pModel.gameSubType + ", " + pModel.getEntryFee(), () => {
                alertView.Hide();
                Loading loading = KpCommon_Mono_Functions.CreateLoader(transform);
                loading.Show("Joining game");
                JoinTableRequest(pModel, delegate (JoinTableResponse obj)
                {
                    loading.Hide();
                    if (obj.errorCode.Equals("0"))
                    {
                        // obj.responsePacket is used as the table id. The listed game model
                        // becomes the table's GameDetails.
                        GamePlay temp = GotoGameScreen(obj.responsePacket, pModel);
                        temp.SendServerRequest("TAKE_SEAT");
                    }
                    else
                    {
                        var alertCreator = KpCommon_Mono_Functions.CreateAlert(transform);
                        alertCreator.Show("Ok", obj.message, () => {
                            alertCreator.Hide();
                            // Closing the error alert exits the hosting page only on WebGL. On
                            // other builds it just dismisses the alert.
                            if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
                            {
                                Application.ExternalEval("OnAppExit()");
                            }
                        });
                    }
                });
            }, ()=> {
                alertView.Hide();
            });
        }
        else
        {
            Loading loading = KpCommon_Mono_Functions.CreateLoader(transform);
            loading.Show("Joining game");
            JoinTableRequest(pModel, delegate (JoinTableResponse obj)
            {
                loading.Hide();
                if (obj.errorCode.Equals("0"))
                {
                    GamePlay temp = GotoGameScreen(obj.responsePacket, pModel);
                    temp.SendServerRequest("TAKE_SEAT");
                }
                else
                {
                    AlertView alert = KpCommon_Mono_Functions.CreateAlert(transform);
                    alert.Show("Ok", obj.message, () => {
                        alert.Hide();
                        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL"))
                        {
                            Application.ExternalEval("OnAppExit()");
                        }
                    });
                }
            });
        }
    }

    GamePlay GotoGameScreen(string pTableId, GameListResponse.ResponsePacket pModel){
        // An existing table with this id is reused, so joining twice shows the same panel.
        // GameDetails is set only on creation, so a reused table keeps the model it was first
        // opened with.
        GamePlay temp = GamePlayList.Get_Obj_With_TableId(pTableId);
        if (temp == null)
        {
            GameObject obj = KpCommon_Mono_Functions.LoadPrefab("Panel-gameplay");
            temp = Instantiate(obj.GetComponent<GamePlay>().gameObject).GetComponent<GamePlay>();
            temp.TableId = pTableId;
            // TableId and GameId both receive the table id, and ShowGamePlay is passed both.
            temp.GameId = pTableId;
            temp.GameDetails = pModel;
            GamePlayList.Add(temp);
        }

        ShowGamePlay(temp.TableId, temp.GameId);

        return temp;
    }

    void GameTabCallback(int pIndex){
        // pIndex is a position in GamePlayList. Clicking the tab of a table that is already
        // selected does nothing.
        GamePlay temp = GamePlayList[pIndex] as GamePlay;
        if(!temp.IsSelected){
            temp.IsSelected = true;
            ShowGamePlay(temp.TableId, temp.GameId);
        }
    }

    void ShowLobby(){
        KpGamePlayList prnt = GamePlayList;
        // Hides every open table, rebuilds the tab bar, and marks the lobby button red as the
        // active tab.
        prnt.Deactivate_All(GamePlay_Z_Order);
        GameTabListVC.SetTabList(prnt);
        BtnLobby.GetComponent<Image>().color = Color.red;
        BtnLobby.GetComponentInChildren<Text>().color = Color.white;
    }

    void ShowGamePlay(string pTableId, string pGameId){
        // The table id must already be in GamePlayList. GotoGameScreen adds it before calling, and
        // GameTabCallback indexes into the list.
        GamePlay pGame = GamePlayList.Get_Obj_With_TableId(pTableId);
        pGame.IsSelected = true;

        pGame.LeaveCallback = LeaveTableCallback;

        KpGamePlayList prnt = GamePlayList;
        // IsSelected is set again after Deactivate_All, so the chosen table ends up selected
        // whatever that call does to the selection flags.
        prnt.Deactivate_All(GamePlay_Z_Order);
        pGame.IsSelected = true;
        GameObject pObj = pGame.gameObject;

        // Re-parents the table under GamePlayContainer, then stretches both its root and its first
        // child Canvas with the same offsets and a centred pivot.
        pObj.transform.SetParent(GamePlayContainer.transform);
        pObj.transform.localScale = new Vector3(1,1,1);
        var t = pObj.transform.GetComponent<RectTransform>();
        t.offsetMin = new Vector2(0,0);
        t.offsetMax = new Vector2(1,1);
        t.pivot = new Vector2(0.5f, 0.5f);
        // GetComponentInChildren also searches the object itself, so this returns the root's own
        // Canvas if it has one.
        RectTransform rectTransform = pObj.GetComponentInChildren<Canvas>().transform.GetComponent<RectTransform>();
        rectTransform.pivot = new Vector2(0.5f, 0.5f);
        rectTransform.offsetMin = new Vector2(0,0);
        rectTransform.offsetMax = new Vector2(1,1);
        GamePlayContainer.SetActive(true);
        // The table is activated and shown before the tab bar is rebuilt, so the tabs reflect the
        // new selection.
        prnt.Activate_Obj(pGame);
        pGame.Show();
        GameTabListVC.SetTabList(prnt);

        // A white lobby button marks that a table, not the lobby, is in front.
        BtnLobby.GetComponent<Image>().color = Color.white;
        BtnLobby.GetComponentInChildren<Text>().color = Color.white;
    }

    void LeaveTableCallback(GamePlay pGamePlay){

        // On iOS, Android and desktop, leaving detaches the table, removes it from GamePlayList,
        // hides it and returns to the lobby. On any other device type the hosting page is told to
        // exit.
        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS")
            || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID")
            || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN")
            || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX"))
        {
            KpGamePlayList prnt = GamePlayList;

            prnt.Deactivate_All(GamePlay_Z_Order);

            pGamePlay.transform.SetParent(null);
            prnt.Remove(pGamePlay);
            KpCommon_Mono_Functions.Hide(pGamePlay.gameObject);

            GameTabListVC.SetTabList(prnt);
            ShowLobby();
        }
        else
        {
            Application.ExternalEval("OnAppExit()");
        }
    }

    void PlayerInfoCallback(PlayerInfoResponse pResponse)
    {
        // The response is cached globally before any UI check, so SetUserChips and later requests
        // see it. If the username is null or the label is missing, nothing else on screen updates.
        KpGlobalData.PlayerInfoData = pResponse;
        if (pResponse.responsePacket.username != null && TxtUserName != null)
        {
            TxtUserName.text = pResponse.responsePacket.username;

            SetUserChips();

            // The profile picture is fetched asynchronously. A null sprite leaves the current
            // image unchanged.
            new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, KpGlobalData.Get_Self_RecordId(), pResponse.responsePacket.profile_pic, delegate (Sprite sprite)
            {
                if (sprite != null)
                {
                    RectTransform rectTransform = ImgProfile.GetComponent<RectTransform>();
                    ImgProfile.sprite = sprite;
                }
            });
        }
    }

    void SetUserChips(){
        {
            // All values come from the cached player data. Fun chips are shown as stored, while
            // the cash and bonus balances go through ConvertToFloat first.
            string funChips = "" + KpGlobalData.PlayerInfoData.responsePacket.wallet_account.fun_chips;
            string cashAmount = "" + KpCommon_Functions.ConvertToFloat(KpGlobalData.PlayerInfoData.responsePacket.wallet_account.total_cash_balance);

            TxtFunChips.text = funChips;
            TxtCashAmount.text = cashAmount;
            TxtBonusAmount.text = "" + KpCommon_Functions.ConvertToFloat(KpGlobalData.PlayerInfoData.responsePacket.wallet_account.total_bonus);

            // Each open table also refreshes its own copy of the player profile.
            for (int i = 0; i < GamePlayList.Count; i++)
            {
                (GamePlayList[i] as GamePlay).SetUserProfile();
            }

            TxtLevel.text = KpGlobalData.PlayerInfoData.responsePacket.expertise_level;
            // The level image is downloaded asynchronously and replaces the sprite only when the
            // download yields a non-null sprite.
            new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, KpGlobalData.Get_Self_RecordId(), KpGlobalData.PlayerInfoData.responsePacket.expertise_level_image, delegate (Sprite sprite)
            {
                if (sprite != null)
                {
                    RectTransform rectTransform = imgLevel.GetComponent<RectTransform>();
                    imgLevel.sprite = sprite;
                }
            });
        }
    }

    void setLevelImage()
    {
        
    } 

    public void SetGameList(List<GameListResponse.ResponsePacket> pGameList)
    {
        Dashboard_Mobile pDashboard_Mobile = new Dashboard_Mobile();

        GameListResponse responseParser = new GameListResponse();
        // Splits the fetched list into per-type lists with GameListResponse helpers, then redraws
        // with the current selection.
        List_Points_Rummy_13_Card = responseParser.Get_PointsRummy_13Cards_GameList(pGameList);
        List_Pool_101_Rummy = responseParser.Get_Pool_101_GameList(pGameList);
        List_Pool_201_Rummy = responseParser.Get_Pool_201_GameList(pGameList);
        List_Deal_2_Rummy = responseParser.Get_Deal_2_GameList(pGameList, 0);
        List_Deal_6_Rummy = responseParser.Get_Deal_6_GameList(pGameList, 0);

        RefreshGameList ();
        
    }

    void RefreshGameList ()
    {
        
		List<GameListResponse.ResponsePacket> List = null;
		// Chooses the source list from SelectedGameType and SelectedGameSubType. If no branch
		// matches, List stays null going into the category filter.
		if (SelectedGameType.Equals ("Points")) 
		{
			if (SelectedGameSubType.Equals ("13")) 
			{
				List = List_Points_Rummy_13_Card;
			} 

        }

		if (SelectedGameType.Equals ("Pool")) 
		{
			if (SelectedGameSubType.Equals ("101")) 
			{
				List = List_Pool_101_Rummy;
			} 
			else
			{
				List = List_Pool_201_Rummy;
			}

            // For Pool, the list handed on is the 101 list followed by the 201 list, whatever the
            // subtype.
            List = new List<GameListResponse.ResponsePacket>();
            List.AddRange(List_Pool_101_Rummy);
            List.AddRange(List_Pool_201_Rummy);
        }

        if (SelectedGameType.Equals("Deals"))
        {
            if (SelectedGameSubType.Equals("2"))
            {
                List = List_Deal_2_Rummy;
            }
            else
            {
                List = List_Deal_6_Rummy;
            }

            // For Deals, the list handed on is the 2-deal list followed by the 6-deal list.
            List = new List<GameListResponse.ResponsePacket>();
            List.AddRange(List_Deal_2_Rummy);
            List.AddRange(List_Deal_6_Rummy);
        }

        GameListResponse responseParser = new GameListResponse();
		// "Cash" keeps cash games, and any other category keeps practice games.
		if (SelectedGameCatType.Equals ("Cash")) 
		{
			List = responseParser.Get_Cash_GameList (List);
		} 
		else 
		{
			List = responseParser.Get_Practice_GameList (List);
		}

		GameListVC.SetGameList (List);

        // A non-empty list hides the empty message at once. An empty one shows "No game list is
        // available!" after half a second.
        if(List.Count > 0)
        {
            gameObjectEmpty.SetActive(false);
        }
        else
        {
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.5f, delegate (KpCommon_Mono_Functions kpObj)
            {
                Destroy(kpObj);
                gameObjectEmpty.GetComponent<Text>().text = "No game list is available!";
                gameObjectEmpty.SetActive(true);
            });
        }
    }

    void UpdateTableCallback(GameTableResponse pResponse)
    {
        // Table updates for a table that is not open here are ignored.
        GamePlay temp = GamePlayList.Get_Obj_With_TableId(pResponse.responsePacket.tableId);
        if (temp != null)
        {
            temp.UpdateTableCallback(pResponse);
        }
    }

    void logout()
    {
        var alertView = KpCommon_Mono_Functions.CreateAlert(transform);
        // After confirmation, the server logout runs first. Its callback clears the cached player
        // and saved prefs, then loads the login scene on iOS, Android and desktop, or tells the
        // hosting page to exit elsewhere.
        alertView.Show("Yes", "Cancel", "Are you sure you want to logout from the game?", () => {
            alertView.Hide();
            KpServerManager.Instance.SFSLogoutRequest(() =>
            {
                KpGlobalData.PlayerInfoData = null;
                KpPrefs.clearAllData();
                if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS")
                    || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID")
                    || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX")
                    || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN"))
                {
                    KpSceneLoader mLoader = new KpSceneLoader();
                    mLoader.GotoScene_Sync(KpSceneLoader.LoginSignUp, Kp_SCENE_LOAD_MODE.LoadSceneSingle);
                }
                else
                {
                    Application.ExternalEval("OnAppExit()");
                }
            }, true);
        }, ()=> {
            alertView.Hide();
        });
    }

	#endregion
}
