using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using System;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Util;

public class KpServerManager : MonoBehaviour
{
    public SmartFox sfs;
    public static KpServerManager Instance;

    public GameObject canvas;
    public Loading loading = null;

    public NetworkSignalContainer signalContainerObj;

    private float clientPingElapsedTime = 0.0f;
    public Action SFSConnectedCallback;

    bool useEncryption = true;

    private int fullScreenFlag = -1;

    //Internet Connection Check
    private int lagValue;
    private bool isHostReachable = false;
    private float pingElapsedTime = 0f;

    /// <summary>
    /// Registration | Login Callback
    /// </summary>
    public Action<bool, int, PlayerInfoResponse> LoginSignUpCallback;
    Action<bool> OnSFSLoginCallback;
    Action LogoutCallback;

    /* request and response - SERVERSTATICS */
    public Action<ServerStaticsResponse> ServerStaticsCallback;

    /* request and response - TABLEGROUPSTATICS */
    public Action<TableGroupStaticsResponse> TableGroupStaticsCallback;

    /* request and response - GAMELIST */
    Action<GameListResponse> GameListCallback;

    /* request and response - CHAT_MSG */
    public Action<ChatMsgResponse> ChatMsgResponseCallback;

    /* request and response - GIFT_MSG */
    public Action<GiftMsgResponse> GiftMsgResponseCallback;

    /* request and response - PLAYERINFO */
    public Action<PlayerInfoResponse> PlayerInfoCallback;

    /* request and response - JOIN TABLE */
    Action<JoinTableResponse> JoinTableCallback;

    /* request and response - GET JOIN GAMELIST */
    Action<AlreadyJoinedGameResponse> AlreadyJoinedGameCallback;

    /* request and response - GAME TABLE */
    public Action<GameTableResponse> GameTableResponseCallback;

    /* request and response - REFRESH PRACTICE CHIPS */
    Action<RefreshPracticeChipsResponse> RefreshPracticeChipsCallback;

    /* request and response - REPORT A PROBLEM */
    Action<ReportAProblemResponse> ReportAProblemCallback;

    /* request and response - LAST DEAL */
    Action<LastDealResponse> LastDealCallback;

    /* request and response - SCORE BOARD */
    Action<ScoreBoardResponse> ScoreBoardCallback;

    /* request and response - SWITCH TABLE */
    Action<SwitchTableResponse> SwitchTableCallback;

    /* request and response - MANUAL SPLIT */
    public Action<ManualSplitResponse> ManualSplitCallback;

    /* request and response - REJOIN */
    public Action<ReJoinResponse> ReJoinCallback;

    /* request and response - RPSList point */
    Action<RPSListResponse> RPSListCallback;

    /* request and response - RPSRedeem point */
    Action<RPSRedeemResponse> RPSRedeemCallback;

    /* request and response - Notification */
    Action<NotificationResponse> NotificationCallback;

    /* request and response - Tournament */
    Action<TournamentResponse> TournamentCallback;

    /* request and response - Tournament List */
    Action<TournamentListResponse> TournamentListCallback;

    /* response - Tournament Status Changed */
    public Action TournamentEventCallback;

    /* request and response - JoinUnJoinTournament */
    Action<TournamentJoinUnJoinResponse> TournamentJoinUnJoinCallback;

    /* request and response - ProgressInfo */
    Action<TournamentProgressInfo> TournamentProgressInfoCallback;

    /* request and response - Level */
    Action<LevelInfoResponse> LevelInfoCallback;

    /* request and response - GameTracker */
    Action<GameTrackerResponse> GameTrackerCallback;

    /* request and response - AppVersion */
    Action<AppVersionResponse> AppVersionInfoCallback;

    /* request and response - ChatItemList */
    Action<ChatItemListResponse> ChatItemListCallback;

    /* request and response - GiftItemList */
    Action<GiftItemListResponse> GiftItemListCallback;

    /* request and response - PromoBannerList */
    Action<PromoBannerListResponse> PromoBannerItemListCallback;

    /* request and response - ResendOtp */
    Action<ResendOtpResponse> ResendOtpCallback;

    /* request and response - VerifyOtp */
    Action<VerifyOtpResponse> VerifyOtpCallback;

    /* request and response - UpdateMobileNum */
    Action<UpdateMobileNumResponse> UpdateMobileNumCallback;

    /* request and response - UserSettings */
    Action<UserSettingsResponse> UserSettingsResponseCallback;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            Init();
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        if (loading == null)
        {
            loading = KpCommon_Mono_Functions.CreateLoader(canvas.transform);
            loading.Hide(false);
        }
    }

    void Init()
    {
        if (sfs != null)
        {
            sfs.Disconnect();
            sfs.RemoveAllEventListeners();
            sfs = null;
        }

        sfs = new SmartFox();

        sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
        sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfs.AddEventListener(SFSEvent.SOCKET_ERROR, OnSocketError);

        sfs.AddEventListener(SFSEvent.LOGIN, OnSFSLogin);
        sfs.AddEventListener(SFSEvent.LOGOUT, OnSFSLogout);

        sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnSFSLoginError);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponseHandler);

        sfs.AddEventListener(SFSEvent.CRYPTO_INIT, OnCryptoInit);

        // Ping Pong
        sfs.AddEventListener(SFSEvent.PING_PONG, OnPingPong);
    }

    void Update()
    {
        if (canvas != null)
        {
            canvas.GetComponent<Canvas>().worldCamera = Camera.main;
        }

        if (sfs != null)
        {
            sfs.ProcessEvents();
            CheckForLiveConnection();
        }
    }

    public void CheckForLiveConnection()
    {

        pingElapsedTime += Time.deltaTime;
        if (pingElapsedTime > 10)
        {
            if (KpGlobalData.PlayerInfoData != null)
            {
                ConnectToServer();
            }
            else
            {
                pingElapsedTime = 0;
                if (!KpCommon_Functions.IsConnectedToServer() || !KpCommon_Functions.IsConnectToInternet())
                {
                    isHostReachable = false;
                    ConnectToServer();
                }
                else
                {
                    isHostReachable = true;
                }
            }


            signalContainerObj.setNetworkSinalStrength(lagValue, isHostReachable);
        }

        clientPingElapsedTime += Time.deltaTime;

        if (sfs != null && sfs.MySelf != null && KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null && KpGlobalData.PlayerInfoData.responsePacket.access_token != null && clientPingElapsedTime >= 1)
        {
            clientPingElapsedTime = 0.0f;
            ISFSObject requestParam = new SFSObject();
            requestParam.PutUtfString("USER_ID", KpGlobalData.PlayerInfoData.responsePacket.access_token);
            ExtensionRequest request = new ExtensionRequest("CLIENT_PING", requestParam);
            sfs.Send(request);
        }
    }

    public void ClientPingCallback()
    {
        pingElapsedTime = 0;
    }

    #region CONNECTION


    /* Connect to Server */
    public void ConnectToServer()
    {
        pingElapsedTime = 0;
        isHostReachable = false;

        if (KpGlobalData.PlayerInfoData != null)
        {
            GetLoading().Show("Connecting to server");
        }

        Init();
        ConfigData cfg = new ConfigData();
        cfg.Host = "game-server.example";
        cfg.Port = KpConstants.ServerDetails.TcpPort;
        cfg.Zone = "ValsaTraZone";
        cfg.Debug = true;
        sfs.Connect(cfg);
    }

    /* Disconnect from Server */
    public void Disconnect(Action pCallback)
    {
        sfs.Disconnect();
    }

    /* Called when a connection attempt succeeds or fails. */
    void OnConnection(BaseEvent evt)
    {
        if ((bool)evt.Params["success"])
        {
            if (useEncryption)
            {
                sfs.InitCrypto();
            }
            else
            {
                DashboardPage_SFSConnection_Callback();
            }

        }
        else
        {
            ConnectToServer();
        }
    }

    void DashboardPage_SFSConnection_Callback()
    {
        GetLoading().Hide(false);

        if (SFSConnectedCallback != null)
        {
            SFSConnectedCallback.Invoke();
        }
    }

    void OnCryptoInit(BaseEvent evt)
    {
        if ((bool)evt.Params["success"])
        {
            DashboardPage_SFSConnection_Callback();
        }
        else
        {
            ConnectToServer();
        }
    }

    #endregion

    #region Ping

    public void OnPingPong(BaseEvent evt)
    {
        lagValue = (int)evt.Params["lagValue"];
        pingElapsedTime = 0f;
        isHostReachable = true;
        signalContainerObj.setNetworkSinalStrength(lagValue, isHostReachable);
    }
    #endregion

    #region LOGIN

    /* Guest Login */
    public void GuestLogin(Action<bool> pCallback)
    {
        if (sfs != null && sfs.IsConnected)
        {
            OnSFSLoginCallback = pCallback;

            string userName = "";
            string password = "";

            LoginRequest request = new LoginRequest(userName, password, "ValsaTraZone");
            sfs.Send(request);
        }
        else
        {
            if (pCallback != null)
            {
                pCallback.Invoke(false);
            }
        }
    }

    bool loginLocked = false;

    public void DirectLogin(Action<bool, int, PlayerInfoResponse> pCallback)
    {
        if (KpGlobalData.UserAccessToken == null)
        {
            KpGlobalData.UserAccessToken = KpGlobalData.Get_Self_RecordId();
        }

        if (!loginLocked)
        {
            loginLocked = true;
            RummyLoginRequest model = new RummyLoginRequest();
            model.username = "";
            model.password = "";
            model.deviceToken = "";
            model.deviceType = "";
            model.accessToken = KpGlobalData.UserAccessToken;

            Login(model, KpGlobalData.UserAccessToken + "_" + KpGlobalData.GetGameToken(), pCallback);

            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 5, (KpCommon_Mono_Functions sender) =>
            {
                loginLocked = false;
                Destroy(sender);
            });
        }
    }

    /* Login API */
    public void Login(RummyLoginRequest pModel, string login_name, Action<bool, int, PlayerInfoResponse> pCallback)
    {

        try
        {
            LoginSignUpCallback = pCallback;

            /* normal login */
            ISFSObject loginParams = new SFSObject();
            loginParams.PutUtfString("REQUEST_TYPE", "LOGIN");
            loginParams.PutUtfString("USER_NAME", pModel.username);
            loginParams.PutUtfString("PASSWORD", pModel.password);
            loginParams.PutUtfString("DEVICE_TOKEN", pModel.deviceToken);
            loginParams.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
            loginParams.PutUtfString("DEVICE_TYPE", pModel.deviceType);
            loginParams.PutUtfString("USER_ID", pModel.accessToken);

            LoginRequest request = new LoginRequest(login_name, "", "ValsaTraZone", loginParams);
            sfs.Send(request);

        }
        catch
        {
            Debug.Log("Login Exception");
            OnSFSLoginError(null);
        }
    }

    /* SignUp API */
    public void Registration(SignUpRequest pModel, Action<bool, int, PlayerInfoResponse> pCallback)
    {
        LoginSignUpCallback = pCallback;

        ISFSObject loginParams = new SFSObject();
        loginParams.PutUtfString("REQUEST_TYPE", "REGISTER");
        loginParams.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        loginParams.PutUtfString("USER_NAME", pModel.username);
        loginParams.PutUtfString("PASSWORD", pModel.password);
        loginParams.PutUtfString("MOBILE", pModel.mobileNumber);
        loginParams.PutUtfString("OTP", pModel.otp);
        loginParams.PutUtfString("EMAIL", pModel.email);
        loginParams.PutUtfString("REFERRAL_CODE", pModel.referralCode);
        loginParams.PutUtfString("DEVICE_TOKEN", pModel.deviceToken);
        loginParams.PutUtfString("DEVICE_TYPE", pModel.deviceType);
        loginParams.PutUtfString("DATE_OF_BIRTH", pModel.dob);

        LoginRequest request = new LoginRequest("", "", "ValsaTraZone", loginParams);

        sfs.Send(request);
    }

    /* Social Login API */
    public void SocialLogin(SocialLoginResponseModel pModel, Action<bool, int, PlayerInfoResponse> pCallback)
    {
        LoginSignUpCallback = pCallback;

        ISFSObject loginParams = new SFSObject();
        loginParams.PutUtfString("REQUEST_TYPE", "SOCIAL_LOGIN");
        loginParams.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        loginParams.PutUtfString("FIRST_NAME", pModel.FirstName);
        loginParams.PutUtfString("LAST_NAME", pModel.LastName);
        loginParams.PutUtfString("SOCIAL_USER_ID", pModel.UserId);
        loginParams.PutUtfString("EMAIL", pModel.Email);
        loginParams.PutUtfString("SOCIAL_ACCOUNT_TYPE", pModel.SocailAccountType);
        loginParams.PutUtfString("PROFILE_PIC", pModel.ProfilePicUrl);
        loginParams.PutUtfString("DEVICE_TOKEN", pModel.deviceToken);
        loginParams.PutUtfString("DEVICE_TYPE", pModel.deviceType);
        loginParams.PutUtfString("REFERRAL_CODE", pModel.referralCode);

        LoginRequest request = new LoginRequest("", "", "ValsaTraZone", loginParams);

        sfs.Send(request);
    }

    void OnConnectionRetry(BaseEvent evt) { }

    void OnConnectionResume(BaseEvent evt)
    {

        /* if user connected to server, if yes then show relay msg screen */
        if (LoginSignUpCallback != null)
        {
            LoginSignUpCallback?.Invoke(true, KpConstants.ResultCode.SUCCESS, null);
        }
    }

    /* when user successfully logged out */
    void OnSFSLogout(BaseEvent evt)
    {
        GetLoading().Hide(false);

        if (LogoutCallback != null)
        {
            LogoutCallback.Invoke();
            LogoutCallback = null;
        }
    }

    void OnSFSLogin(BaseEvent evt)
    {
        isHostReachable = true;
        GetLoading().Hide(false);

        sfs.EnableLagMonitor(true, 2, 30);
        KpAppVersionUpdateManager.Instance.CheckForUpdate();

        KpChatAndGiftManager.Instance.FetchChatItems(() =>
        {
        });

        KpChatAndGiftManager.Instance.FetchGiftItems(() =>
        {
        });


        ISFSObject data = (ISFSObject)evt.Params["data"];

        if (data != null)
        {
            string responsePacketString = data.GetText("RESPONSE_PACKET");
            PlayerInfoResponse playerInfoResponse = (PlayerInfoResponse)BaseDataModel.ToObj_FromJson(responsePacketString, typeof(PlayerInfoResponse));
            if (playerInfoResponse.errorCode == "0")
            {
                KpGlobalData.PlayerInfoData = playerInfoResponse;
                KpPrefs.Set_LoggedInUserData(KpGlobalData.PlayerInfoData);

                LoginSignUpCallback?.Invoke(true, KpConstants.ResultCode.SUCCESS, playerInfoResponse);
            }
            else
            {
                SFSLogoutRequest(() =>
                {
                    LoginSignUpCallback?.Invoke(false, KpConstants.ResultCode.LOGIN_ERROR, playerInfoResponse);
                }, true);
            }
        }


        if (OnSFSLoginCallback != null)
        {
            OnSFSLoginCallback.Invoke(true);
        }
    }

    void OnSFSLoginError(BaseEvent evt)
    {
        PlayerInfoResponse p = new PlayerInfoResponse();
        p.errorCode = "1";
        p.message = "Login error";
        LoginSignUpCallback?.Invoke(false, KpConstants.ResultCode.SFS_LOGIN_ERROR, p);
        if (OnSFSLoginCallback != null)
        {
            OnSFSLoginCallback.Invoke(false);
        }
    }

    // Login ends

    #endregion

    #region LOGOUT

    /* send logout request to server */
    public void SFSLogoutRequest(Action pCallback, bool showMsg)
    {
        if (showMsg)
        {
            GetLoading().Show("Logging out");
        }
        LogoutCallback = pCallback;
        LogoutRequest request = new LogoutRequest();
        sfs.Send(request);
    }

    #endregion

    /* called when socket get error */
    void OnSocketError(BaseEvent evt)
    {
    }

    /* called when conncetion get lost */
    void OnConnectionLost(BaseEvent evt)
    {
        if (evt.Params.ContainsKey("reason"))
        {
            string reason = evt.Params["reason"].ToString();
            if (reason != null && reason.ToLower().Equals("kick"))
            {
                ServerStaticsCallback = null;
                AlreadyJoinedGameCallback = null;
                GameListCallback = null;
                GameTableResponseCallback = null;
                JoinTableCallback = null;
                LoginSignUpCallback = null;
                LogoutCallback = null;
                PlayerInfoCallback = null;
                RefreshPracticeChipsCallback = null;
                ReportAProblemCallback = null;
                TableGroupStaticsCallback = null;

                DeInitializedSFS();
                KpGlobalData.PlayerInfoData = null;
                PlayerPrefs.DeleteAll();
                PlayerPrefs.Save();
                if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID") || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN") || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX"))
                {
                    AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                    alertView.Show("You already playing this game from another screen/device.", () =>
                    {
                        alertView.Hide(true);
                        ConnectToServer();
                        KpSceneManager.KpSceneLoader kpSceneLoader = new KpSceneManager.KpSceneLoader();
                        string unloadSceneName = KpSceneManager.KpSceneLoader.DASHBOARD_Web;
                        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID"))
                        {
                            unloadSceneName = KpSceneManager.KpSceneLoader.DASHBOARD_Mobile;
                        }

                        kpSceneLoader.UnloadScene(unloadSceneName);

                        KpGlobalData.PlayerInfoData = null;
                        KpPrefs.clearAllData();

                        KpCommon_Mono_Functions.setScreen_To_Portrait();
                        kpSceneLoader.GotoScene_Sync(KpSceneManager.KpSceneLoader.LoginSignUp, KpSceneManager.Kp_SCENE_LOAD_MODE.LoadSceneSingle);

                    });
                }
                else
                {
                    AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                    alertView.Show("You've been logged out", () =>
                    {
                        alertView.Hide(true);

#if UNITY_WEBGL && !UNITY_EDITOR
Application.ExternalEval("OnAppExit()");
#endif
                    });
                }
            }
            else
            {
                ConnectToServer();
            }
        }
        else
        {
            ConnectToServer();
        }
    }

    /* call when any response comes from server */
    public void OnExtensionResponseHandler(BaseEvent pEvent)
    {
        string cmd = (string)pEvent.Params["cmd"];
        if (cmd.Equals("GAME_LIST"))
        {
            GameListResponse model = (GameListResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(GameListResponse));
            if (model.errorCode == "0")
            {
                GameListCallback?.Invoke(model);
            }
        }
        else if (cmd.Equals("PLAYER_INFO"))
        {
            PlayerInfoResponse model = (PlayerInfoResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(PlayerInfoResponse));
            if (model.errorCode == "0")
            {
                KpGlobalData.PlayerInfoData = model;
                KpPrefs.Set_LoggedInUserData(KpGlobalData.PlayerInfoData);
                PlayerInfoCallback?.Invoke(model);
            }
            else
            {
                if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID"))
                {
                    AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                    alertView.Show(model.message, () =>
                    {
                        alertView.Hide(true);
                        KpSceneManager.KpSceneLoader kpSceneLoader = new KpSceneManager.KpSceneLoader();
                        KpCommon_Mono_Functions.setScreen_To_Portrait();
                        kpSceneLoader.GotoScene_Sync(KpSceneManager.KpSceneLoader.LoginSignUp, KpSceneManager.Kp_SCENE_LOAD_MODE.LoadSceneSingle);
                    });
                }
                else
                {
                    AlertView alertView = KpCommon_Mono_Functions.CreateAlert(canvas.transform);
                    alertView.Show(model.message, () =>
                    {
                        alertView.Hide(true);
#if UNITY_WEBGL && !UNITY_EDITOR
Application.ExternalEval("OnAppExit()");
#endif
                    });
                }
            }
        }
        else if (cmd.Equals("JOIN_TABLE"))
        {
            JoinTableResponse model = (JoinTableResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(JoinTableResponse));
            JoinTableCallback?.Invoke(model);
        }
        else if (cmd.Equals("GAME_TABLE_EVENT"))
        {
            GameTableResponse model = (GameTableResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(GameTableResponse));
            GameTableResponseCallback?.Invoke(model);
        }
        else if (cmd.Equals("GET_JOIN_GAME_LIST"))
        {
            AlreadyJoinedGameResponse model = (AlreadyJoinedGameResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(AlreadyJoinedGameResponse));
            AlreadyJoinedGameCallback?.Invoke(model);
        }
        else if (cmd.Equals("SERVER_STATICS"))
        {
            ServerStaticsResponse model = (ServerStaticsResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ServerStaticsResponse));
            ServerStaticsCallback?.Invoke(model);
        }
        else if (cmd.Equals("TABLE_GROUP_STATICS"))
        {
            TableGroupStaticsResponse model = (TableGroupStaticsResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(TableGroupStaticsResponse));
            TableGroupStaticsCallback?.Invoke(model);
        }
        else if (cmd.Equals("REFRESH_PRACTICE_CHIPS"))
        {
            RefreshPracticeChipsResponse model = (RefreshPracticeChipsResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(RefreshPracticeChipsResponse));
            RefreshPracticeChipsCallback?.Invoke(model);
        }
        else if (cmd.Equals("REPORT_A_PROBLEM"))
        {
            ReportAProblemResponse model = (ReportAProblemResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ReportAProblemResponse));
            ReportAProblemCallback?.Invoke(model);
        }
        else if (cmd.Equals("LAST_DEAL"))
        {
            LastDealResponse model = (LastDealResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(LastDealResponse));
            LastDealCallback?.Invoke(model);
        }
        else if (cmd.Equals("SCORE_BOARD"))
        {
            ScoreBoardResponse model = (ScoreBoardResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ScoreBoardResponse));
            ScoreBoardCallback?.Invoke(model);
        }
        else if (cmd.Equals("SWITCH_TABLE"))
        {
            SwitchTableResponse model = (SwitchTableResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(SwitchTableResponse));
            SwitchTableCallback?.Invoke(model);
        }
        else if (cmd.Equals("MANUAL_SPLIT"))
        {
            ManualSplitResponse model = (ManualSplitResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ManualSplitResponse));
            ManualSplitCallback?.Invoke(model);
        }
        else if (cmd.Equals("REJOIN"))
        {
            ReJoinResponse model = (ReJoinResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ReJoinResponse));
            ReJoinCallback?.Invoke(model);
        }
        else if (cmd.Equals("GET_REWARDS"))
        {
            RPSListResponse model = (RPSListResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(RPSListResponse));
            RPSListCallback?.Invoke(model);
        }
        else if (cmd.Equals("REDEEM_REWARD_POINTS"))
        {
            RPSRedeemResponse model = (RPSRedeemResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(RPSRedeemResponse));
            RPSRedeemCallback?.Invoke(model);
        }
        else if (cmd.Equals("NOTIFICATION"))
        {
            NotificationResponse model = (NotificationResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(NotificationResponse));
            NotificationCallback?.Invoke(model);
        }
        else if (cmd.Equals("TOURNAMENT_DATA"))
        {
            ISFSObject payload = (ISFSObject)pEvent.Params["params"];
            string responsePacketString = payload.GetText("RESPONSE_PACKET");
            string subType = payload.GetText("TOURNAMENT_DATA_EVENT_SUBTYPE");
            if (subType.Equals("TOURNAMENT_TYPE"))
            {
                TournamentResponse model = (TournamentResponse)BaseDataModel.ToObj_FromJson(responsePacketString, typeof(TournamentResponse));
                TournamentCallback?.Invoke(model);
            }
            else if (subType.Equals("TOURNAMENT_LIST"))
            {
                TournamentListResponse model = (TournamentListResponse)BaseDataModel.ToObj_FromJson(responsePacketString, typeof(TournamentListResponse));
                TournamentListCallback?.Invoke(model);
            }
            else if (subType.Equals("TOURNAMENT_STATUS_CHANGED"))
            {
                TournamentEventCallback?.Invoke();
            }
        }
        else if (cmd.Equals("JOIN_UN_JOIN_TOURNAMENT"))
        {
            TournamentJoinUnJoinResponse model = (TournamentJoinUnJoinResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(TournamentJoinUnJoinResponse));
            TournamentJoinUnJoinCallback?.Invoke(model);
        }
        else if (cmd.Equals("TOURNAMENT_PROGRESS_INFO"))
        {
            TournamentProgressInfo model = (TournamentProgressInfo)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(TournamentProgressInfo));
            TournamentProgressInfoCallback?.Invoke(model);
        }
        else if (cmd.Equals("PLAYER_LEVEL_INFO"))
        {
            LevelInfoResponse model = (LevelInfoResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(LevelInfoResponse));
            LevelInfoCallback?.Invoke(model);
        }
        else if (cmd.Equals("GAME_TRACKER"))
        {
            GameTrackerResponse model = (GameTrackerResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(GameTrackerResponse));
            GameTrackerCallback?.Invoke(model);
        }
        else if (cmd.Equals("APP_VERSION_INFO"))
        {
            AppVersionResponse model = (AppVersionResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(AppVersionResponse));
            AppVersionInfoCallback?.Invoke(model);
        }
        else if (cmd.Equals("CHAT_ITEM_LIST"))
        {
            ChatItemListResponse model = (ChatItemListResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ChatItemListResponse));
            ChatItemListCallback?.Invoke(model);
        }
        else if (cmd.Equals("GIFT_ITEM_LIST"))
        {
            GiftItemListResponse model = (GiftItemListResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(GiftItemListResponse));
            GiftItemListCallback?.Invoke(model);
        }
        else if (cmd.Equals("CHAT_MSG"))
        {
            ChatMsgResponse model = (ChatMsgResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ChatMsgResponse));
            if (model.errorCode == "0")
            {
                if (ChatMsgResponseCallback != null)
                {
                    ChatMsgResponseCallback?.Invoke(model);
                }
            }
        }
        else if (cmd.Equals("GIFT_MSG"))
        {
            GiftMsgResponse model = (GiftMsgResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(GiftMsgResponse));
            if (model.errorCode == "0")
            {
                if (GiftMsgResponseCallback != null)
                {
                    GiftMsgResponseCallback?.Invoke(model);
                }
            }
        }
        else if (cmd.Equals("RESEND_OTP"))
        {
            ResendOtpResponse model = (ResendOtpResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(ResendOtpResponse));
            if (ResendOtpCallback != null)
            {
                ResendOtpCallback?.Invoke(model);
            }
        }
        else if (cmd.Equals("VERIFY_OTP"))
        {
            VerifyOtpResponse model = (VerifyOtpResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(VerifyOtpResponse));
            if (VerifyOtpCallback != null)
            {
                VerifyOtpCallback?.Invoke(model);
            }
        }
        else if (cmd.Equals("UPDATE_MOBILE"))
        {
            UpdateMobileNumResponse model = (UpdateMobileNumResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(UpdateMobileNumResponse));
            if (model.errorCode == "0")
            {
                if (UpdateMobileNumCallback != null)
                {
                    UpdateMobileNumCallback?.Invoke(model);
                }
            }
        }
        else if (cmd.Equals("USER_SETTINGS"))
        {
            UserSettingsResponse model = (UserSettingsResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(UserSettingsResponse));
            if (UserSettingsResponseCallback != null)
            {
                UserSettingsResponseCallback?.Invoke(model);
            }
        }
        else if (cmd.Equals("CLIENT_PING"))
        {
            ClientPingCallback();
        }
        else if (cmd.Equals("DASHBOARD_PROMO_BANNERS_LIST"))
        {
            PromoBannerListResponse model = (PromoBannerListResponse)BaseDataModel.ToObj_FromJson(((ISFSObject)pEvent.Params["params"]).GetText("RESPONSE_PACKET"), typeof(PromoBannerListResponse));
            PromoBannerItemListCallback?.Invoke(model);
        }
    }

    #region SFS_GETLIST

    public void GameListRequest(GameListRequest pModel, Action<GameListResponse> pCallback)
    {
        GameListCallback = pCallback;
        ISFSObject requestParam = new SFSObject();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("GAME_LIST", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_PLAYERINFO

    public void PlayerInfoRequest(PlayerInfoRequest pModel, Action<PlayerInfoResponse> pCallback)
    {
        if (pModel.id == null) { pModel.id = ""; }
        if (pModel.username == null) { pModel.username = ""; }
        if (pModel.email == null) { pModel.email = ""; }
        if (pModel.mobile == null) { pModel.mobile = ""; }
        if (pModel.otp == null) { pModel.otp = ""; }
        if (pModel.play_token == null) { pModel.play_token = ""; }
        if (pModel.wallet_account_id == null) { pModel.wallet_account_id = ""; }

        PlayerInfoCallback = pCallback;
        ISFSObject requestParam = new SFSObject();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        requestParam.PutUtfString("USER_ID", pModel.id);
        requestParam.PutUtfString("USER_NAME", pModel.username);
        requestParam.PutUtfString("EMAIL", pModel.email);
        requestParam.PutUtfString("MOBILE", pModel.mobile);
        requestParam.PutUtfString("SESSION_ID", pModel.play_token);
        requestParam.PutUtfString("WALLET_ID", pModel.wallet_account_id);
        ExtensionRequest request = new ExtensionRequest("PLAYER_INFO", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_JOINTABLE

    public void JoinTableRequest(JoinTableRequest pModel, Action<JoinTableResponse> pCallback)
    {
        JoinTableCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        ExtensionRequest request = new ExtensionRequest("JOIN_TABLE", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_ALREADY_JOINED_GAME_LIST

    public void AlreadyJoinedGameRequest(AlreadyJoinedGameRequest pModel, Action<AlreadyJoinedGameResponse> pCallback)
    {
        AlreadyJoinedGameCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("GET_JOIN_GAME_LIST", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_GAMETABLE

    public void GameTableRequest(GameTableRequest pModel, Action<GameTableResponse> pCallback)
    {
        GameTableResponseCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("GAME_TABLE_EVENT", requestParam);
        sfs.Send(request);
    }

    public void GameTableRequest(GameTableRequest pModel)
    {
        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("GAME_TABLE_EVENT", requestParam);
        sfs.Send(request);
    }

    public void GameTableRequest(GameTableRequest pModel, string gameToken)
    {
        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", gameToken);
        ExtensionRequest request = new ExtensionRequest("GAME_TABLE_EVENT", requestParam);
        sfs.Send(request);
    }

    public void GameTableRequest(ISFSObject pParams)
    {
        pParams.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        pParams.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("GAME_TABLE_EVENT", pParams);
        sfs.Send(request);
    }

    public void GameTableRequest(ISFSObject pParams, string gameToken)
    {
        pParams.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        pParams.PutUtfString("USER_GAME_TOKEN", gameToken);
        ExtensionRequest request = new ExtensionRequest("GAME_TABLE_EVENT", pParams);
        sfs.Send(request);
    }

    #endregion

    #region SFS_REFRESH_PRACTICE_CHIPS

    public void RefreshPracticeChipsRequest(RefreshPracticeChipsRequest pModel, Action<RefreshPracticeChipsResponse> pCallback)
    {
        RefreshPracticeChipsCallback = pCallback;

        ISFSObject requestParam = new SFSObject();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        requestParam.PutUtfString("USER_ID", pModel.userId);
        requestParam.PutUtfString("USER_NAME", pModel.userName);
        ExtensionRequest request = new ExtensionRequest("REFRESH_PRACTICE_CHIPS", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SERVERSTATICS
    public void ServerStaticsRequest(ServerStaticsRequest pModel, Action<ServerStaticsResponse> pCallback)
    {
        ServerStaticsCallback = pCallback;

        ISFSObject requestParam = new SFSObject();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        requestParam.PutUtfString("USER_ID", pModel.userId);
        requestParam.PutUtfString("USER_NAME", pModel.userName);
        ExtensionRequest request = new ExtensionRequest("SERVER_STATICS", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_REPORT_A_PROBLEM

    public void ReportAProblemRequest(ReportAProblemRequest pModel, Action<ReportAProblemResponse> pCallback)
    {
        ReportAProblemCallback = pCallback;

        ISFSObject requestParam = pModel.ToSFSObj();

        ExtensionRequest request = new ExtensionRequest("REPORT_A_PROBLEM", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_LAST_DEAL

    public void LastDealRequest(LastDealRequest pModel, Action<LastDealResponse> pCallback)
    {
        LastDealCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("LAST_DEAL", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_SCORE_BOARD

    public void ScoreBoardRequest(ScoreBoardRequest pModel, Action<ScoreBoardResponse> pCallback)
    {
        ScoreBoardCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("SCORE_BOARD", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_SWITCH_TABLE

    public void SwitchTableRequest(SwitchTableRequest pModel, Action<SwitchTableResponse> pCallback)
    {
        SwitchTableCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("SWITCH_TABLE", requestParam);
        sfs.Send(request);
    }

    public void ManualSplitRequest(ManualSplitRequest model)
    {
        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("MANUAL_SPLIT", requestParam);
        sfs.Send(request);
    }

    public void ReJoinRequest(ReJoinRequest model)
    {
        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("REJOIN", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_RPS POINTS

    public void RPSRequest(RPSRequest model, Action<RPSListResponse> callBack)
    {
        RPSListCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("GET_REWARDS", requestParam);
        sfs.Send(request);
    }

    public void RPSRedeemRequest(RPSRequest model, Action<RPSRedeemResponse> callBack)
    {
        RPSRedeemCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("REDEEM_REWARD_POINTS", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_NOTIFICATION

    public void NotificationRequest(NotificationRequest model, Action<NotificationResponse> callBack)
    {
        NotificationCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("NOTIFICATION", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_TOURNAMENT

    public void TournamentRequest(TournamentRequest model, Action<TournamentResponse> callBack)
    {
        TournamentCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("TOURNAMENT_DATA", requestParam);
        sfs.Send(request);
    }

    public void TournamentListRequest(TournamentRequest model, Action<TournamentListResponse> callBack)
    {
        TournamentListCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("TOURNAMENT_DATA", requestParam);
        sfs.Send(request);
    }

    public void TournamentJoinUnJoinRequest(TournamentJoinUnJoinRequest model, Action<TournamentJoinUnJoinResponse> callBack)
    {
        TournamentJoinUnJoinCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("JOIN_UN_JOIN_TOURNAMENT", requestParam);
        sfs.Send(request);
    }

    public void TournamentProgressInfo(Action<TournamentProgressInfo> pCallback)
    {
        TournamentProgressInfoCallback = pCallback;
    }

    #endregion

    #region SFS_Level

    public void LevelInfoRequest(LevelInfoRequest model, Action<LevelInfoResponse> callBack)
    {
        LevelInfoCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("PLAYER_LEVEL_INFO", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_GameTracker

    public void GameTrackerRequest(GameTrackerRequest model, Action<GameTrackerResponse> callBack)
    {
        GameTrackerCallback = callBack;

        ISFSObject requestParam = model.ToISFSObj();
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());

        ExtensionRequest request = new ExtensionRequest("GAME_TRACKER", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_AppVersion

    public void GetAppVersionInfoRequest(AppVersionRequest pModel, Action<AppVersionResponse> pCallback)
    {
        AppVersionInfoCallback = pCallback;

        ISFSObject requestParam = new SFSObject();
        ExtensionRequest request = new ExtensionRequest("APP_VERSION_INFO", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_ChatItemList

    public void GetChatItemListRequest(ChatItemListRequest pModel, Action<ChatItemListResponse> pCallback)
    {
        ChatItemListCallback = pCallback;

        ISFSObject requestParam = new SFSObject();
        ExtensionRequest request = new ExtensionRequest("CHAT_ITEM_LIST", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_GiftItemList

    public void GetGiftItemListRequest(GiftItemListRequest pModel, Action<GiftItemListResponse> pCallback)
    {
        GiftItemListCallback = pCallback;

        ISFSObject requestParam = new SFSObject();
        ExtensionRequest request = new ExtensionRequest("GIFT_ITEM_LIST", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_ChatMsg
    public void ChatMsgRequest(ChatMsgRequest pModel)
    {
        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("CHAT_MSG", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_GiftMsg
    public void GiftMsgRequest(GiftMsgRequest pModel)
    {
        ISFSObject requestParam = pModel.ToISFSObj();
        requestParam.PutUtfString("GAME_TYPE", KpGlobalData.GameType);
        requestParam.PutUtfString("USER_GAME_TOKEN", KpGlobalData.GetGameToken());
        ExtensionRequest request = new ExtensionRequest("GIFT_MSG", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_PromoBannerList

    public void GetPromoBannerListRequest(PromoBannerListRequest pModel, Action<PromoBannerListResponse> pCallback)
    {
        PromoBannerItemListCallback = pCallback;

        ISFSObject requestParam = new SFSObject();
        ExtensionRequest request = new ExtensionRequest("DASHBOARD_PROMO_BANNERS_LIST", requestParam);
        sfs.Send(request);
    }
    #endregion

    #region SFS_RESEND_OTP

    public void ResendOtpRequest(ResendOtpRequest pModel, Action<ResendOtpResponse> pCallback)
    {
        ResendOtpCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        ExtensionRequest request = new ExtensionRequest("RESEND_OTP", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_VERIFY_OTP

    public void VerifyOtpRequest(VerifyOtpRequest pModel, Action<VerifyOtpResponse> pCallback)
    {
        VerifyOtpCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        ExtensionRequest request = new ExtensionRequest("VERIFY_OTP", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_UPDATE_MOBILE

    public void UpdateMobileNumRequest(UpdateMobileNumRequest pModel, Action<UpdateMobileNumResponse> pCallback)
    {
        UpdateMobileNumCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();
        ExtensionRequest request = new ExtensionRequest("UPDATE_MOBILE", requestParam);
        sfs.Send(request);
    }

    #endregion

    #region SFS_UserSettings
    public void UserSettingsRequest(UserSettingsRequest pModel, Action<UserSettingsResponse> pCallback)
    {
        UserSettingsResponseCallback = pCallback;

        ISFSObject requestParam = pModel.ToISFSObj();

        ExtensionRequest request = new ExtensionRequest("USER_SETTINGS", requestParam);
        sfs.Send(request);
    }
    #endregion

    public void DeInitializedSFS()
    {
        sfs.RemoveAllEventListeners();
        sfs = null;
    }

    Loading GetLoading()
    {
        if (loading == null)
        {
            loading = KpCommon_Mono_Functions.CreateLoader(canvas.transform);
        }

        return loading;
    }

}
