// What the scenes would hold: their root objects and what the wiring can't imply (see DESIGN.md "Wiring").
// Every other serialized field is filled by the engine with a child named after the field.
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityStandIn;
using static Host.B;

namespace Host
{
    using Player = UnityStandIn.Player;

    public static class Scenes
    {
        public static void Register()
        {
            Player.RegisterScene("Splash", Splash);
            Player.RegisterScene("LoginSignUp", LoginSignUp);
            Player.RegisterScene("Dashboard_Mobile", DashboardMobile);
            Player.RegisterScene("Dashboard_Web", DashboardWeb);
        }

        // The first scene: the splash bar, and the managers that live on across scenes (DontDestroyOnLoad).
        static void Splash()
        {
            Go("Splash", typeof(Canvas), typeof(global::Splash)); // slider, progressText

            var serverGo = Go("KpServerManager");
            var server = serverGo.AddComponent<KpServerManager>();
            server.canvas = Kid(serverGo, "canvas", typeof(Canvas));
            server.loading = LoadingPanel(server.canvas, "loading");
            // shown only while a table is (GamePlay.OnEnable/OnDisable)
            var signal = server.signalContainerObj = Off(Add<NetworkSignalContainer>(server.canvas, "NetworkSignalContainer", typeof(Animator)));
            signal.animatorObj = signal.GetComponent<Animator>();
            signal.ArrSignalSprite = new System.Collections.Generic.List<Sprite>
                { Sprite("images/signal/signal-0"), Sprite("images/signal/signal-1"), Sprite("images/signal/signal-2"), Sprite("images/signal/signal-3") };
            signal.ArrGameServerConnectionSprite = new System.Collections.Generic.List<Sprite>
                { Sprite("images/signal/server-off"), Sprite("images/signal/server-on") };

            Go("KpSoundManager", typeof(KpSoundManager));

            var chatGo = Go("KpChatAndGiftManager");
            var chat = chatGo.AddComponent<KpChatAndGiftManager>();
            chat.canvas = Kid(chatGo, "canvas", typeof(Canvas));
            chat.loading = LoadingPanel(chat.canvas, "loading");

            Go("KpLocationManager", typeof(KpLocationManager));

            var fbGo = Go("KpFirebaseManager");
            var fb = fbGo.AddComponent<KpFirebaseManager>();
            fb.SplashNotificationAlert = Off(Kid(fbGo, "SplashNotificationAlert"));
            fb.TxtDescription = Add<Text>(fb.SplashNotificationAlert, "TxtDescription");
            fb.BtnOk = Btn(fb.SplashNotificationAlert, "BtnOk", "Ok");

            Go("KpAppVersionUpdateManager", typeof(KpAppVersionUpdateManager));
        }

        /// A loader panel as Panel-Loading-bg holds it: an Image on the root (read in Start), ImageLoading, TextMessage; hidden.
        public static Loading LoadingPanel(GameObject parent, string name)
        {
            var go = Ui(parent == null ? Go(name, typeof(Image)) : Kid(parent, name, typeof(Image)));
            var loading = go.AddComponent<Loading>();
            loading.ImageLoading = Add<Image>(go, "ImageLoading");
            loading.TextMessage = Add<Text>(go, "TextMessage");
            if (parent != null) Off(go);
            return loading;
        }

        static void LoginSignUp()
        {
            var root = Go("LoginSignUp", typeof(Canvas));
            var ls = root.AddComponent<global::LoginSignUp>();

            var login = ls.Login = Add<Login>(root, "Login");
            login.BtnShowPassword = Btn(login.gameObject, "BtnShowPassword");
            login.IFPassword = Add<InputField>(login.gameObject, "IFPassword");
            login.IFPassword.contentType = InputField.ContentType.Password; // a password field

            var signUp = ls.SignUp = Off(Add<SignUp>(root, "SignUp"));
            signUp.BtnShowPassword = Btn(signUp.gameObject, "BtnShowPassword");
            signUp.IFPassword = Add<InputField>(signUp.gameObject, "IFPassword");
            signUp.IFPassword.contentType = InputField.ContentType.Password;
            signUp.btnDOB = Btn(signUp.gameObject, "btnDOB", "");
            signUp.animator = signUp.gameObject.AddComponent<Animator>();
            signUp.OTP_Container = Off(Kid(signUp.gameObject, "OTP_Container"));

            ls.ForgotPwdWebViewObj = Off(Add<WebContainer>(root, "ForgotPwdWebViewObj"));
        }

        static void DashboardMobile()
        {
            var root = Go("Dashboard_Mobile", typeof(Canvas));
            var d = root.AddComponent<Dashboard_Mobile>();

            // tabs and filters, each with its label, in their groups; the toggles sit beside the group objects (code hides the
            // groups and still reads the toggles' labels, which GetComponentInChildren finds only on active objects)
            var sel = d.gameSelectionContainerObj = Add<GameSelectionContainer>(root, "gameSelectionContainerObj");
            var g = sel.gameObject;
            sel.selectedCashOrPracticeOrTournament = "Cash";
            sel.cashPracticeTournamentContainerObj = Kid(g, "cashPracticeTournamentContainerObj", typeof(ToggleGroup));
            var tabs = sel.cashPracticeTournamentContainerObj.GetComponent<ToggleGroup>();
            sel.toggleCash = Tgl(g, "toggleCash", "Cash", true, tabs);
            sel.toggleBlind = Tgl(g, "toggleBlind", "Blind", false, tabs);
            sel.togglePractice = Tgl(g, "togglePractice", "Practice", false, tabs);
            sel.toggleTournament = Tgl(g, "toggleTournament", "Tournament", false, tabs);
            var kinds = Add<ToggleGroup>(g, "toggleGroupGameType");
            sel.togglePoint = Tgl(g, "togglePoint", "Points", true, kinds);
            sel.togglePool = Tgl(g, "togglePool", "Pool", false, kinds);
            sel.toggleDeal = Tgl(g, "toggleDeal", "Deals", false, kinds);
            var players = sel.toggleGroupPlayers = Add<ToggleGroup>(g, "toggleGroupPlayers");
            sel.togglePlayer2 = Tgl(g, "togglePlayer2", "2", false, players);
            sel.togglePlayer4 = Tgl(g, "togglePlayer4", "4", false, players);
            sel.togglePlayer6 = Tgl(g, "togglePlayer6", "6", false, players);
            var pools = sel.toggleGroupPoolGame = Add<ToggleGroup>(g, "toggleGroupPoolGame");
            sel.togglePool101 = Tgl(g, "togglePool101", "101", false, pools);
            sel.togglePool201 = Tgl(g, "togglePool201", "201", false, pools);
            var deals = sel.toggleGroupDealGame = Add<ToggleGroup>(g, "toggleGroupDealGame");
            sel.toggleDeal2 = Tgl(g, "toggleDeal2", "2", false, deals);
            sel.toggleDeal4 = Tgl(g, "toggleDeal4", "4", false, deals);
            sel.toggleDeal6 = Tgl(g, "toggleDeal6", "6", false, deals);
            sel.btnClearFilters = Btn(g, "btnClearFilters", "Clear");

            d.menuContainerObj = Off(Add<MenuContainer>(root, "menuContainerObj"));
            d.WebContainer = Off(Add<WebContainer>(root, "WebContainer"));

            // list headers: buttons relabelled through their child Text
            var header = d.gameListHeaderObj = Add<GameListHeader>(root, "gameListHeaderObj");
            Each<Button>(header, header.gameObject, (p, n) => Btn(p, n, ""));

            // the stakes slider: tick template (with a Text) and the "no games" note (with a Text)
            var list = d.gameListContainerObj = Add<GameListContainer>(root, "gameListContainerObj");
            var slider = list.sliderGameList = Add<SliderGameList>(list.gameObject, "sliderGameList");
            // the slider (SliderDrag on it) between its -/+ buttons at its two ends, in sliderParent; each value in its container
            // (code hides the parent and the containers); the ticks beside them (Practice fills them with sliderParent hidden)
            slider.sliderParent = Kid(slider.gameObject, "sliderParent");
            slider.btnMinus = Btn(slider.sliderParent, "btnMinus");
            slider.btnMinus.transform.localPosition = new Vector3(-330, 0, 0);
            slider.sliderObj = Add<Slider>(slider.sliderParent, "sliderObj", typeof(SliderDrag));
            slider.sliderObj.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 40);
            slider.sliderDrag = slider.sliderObj.GetComponent<SliderDrag>();
            slider.sliderGameValuesContainer = Kid(slider.gameObject, "sliderGameValuesContainer");
            slider.btnPlus = Btn(slider.sliderParent, "btnPlus");
            slider.btnPlus.transform.localPosition = new Vector3(330, 0, 0);
            slider.pointValueContainer = Kid(slider.gameObject, "pointValueContainer");
            slider.txtPointValue = Add<Text>(slider.pointValueContainer, "txtPointValue");
            slider.entryFeeContainer = Kid(slider.gameObject, "entryFeeContainer");
            slider.txtEntryFee = Add<Text>(slider.entryFeeContainer, "txtEntryFee");
            slider.valueObject = Off(Kid(slider.gameObject, "valueObject"));
            Label(slider.valueObject);
            slider.NoAvailableGames = Kid(slider.gameObject, "NoAvailableGames"); // active: Start writes its Text
            Label(slider.NoAvailableGames);

            // tournaments: hidden until the Tournament tab; the header's tab template is a Toggle with a Text
            d.tournamentsContainerObj = Off(Kid(root, "tournamentsContainerObj"));
            var th = d.tournamentListHeaderObj = Add<TournamentListHeader>(d.tournamentsContainerObj, "tournamentListHeaderObj");
            th.itemCell = Off(Kid(th.gameObject, "itemCell", typeof(Toggle)));
            Label(th.itemCell);
            d.tournamentListVCObj = Add<TournamentListVC>(d.tournamentsContainerObj, "tournamentListVCObj");

            // promo banners (self-starting): the scroll snap's next button, the item template (Image + Button)
            var banner = Add<SlideBanner>(root, "SlideBanner");
            var snap = banner.horizontalScrollSnapObj = Add<HorizontalScrollSnap>(banner.gameObject, "horizontalScrollSnapObj");
            snap.NextButton = Btn(snap.gameObject, "NextButton").gameObject;
            banner.SlideBannerItemObj = Off(Add<SlideBannerItem>(banner.gameObject, "SlideBannerItemObj", typeof(Image), typeof(Button)));
        }

        // The desktop/WebGL lobby: a top bar (tabs of open tables, lobby button, player, chips, buttons), the lobby panel
        // (filters and the game list) and the container the tables open in.
        static void DashboardWeb()
        {
            var root = Go("Dashboard_Web", typeof(Canvas));
            var d = root.AddComponent<Dashboard_Web>();

            // top bar: labelled buttons (the lobby button's Image and Text are recoloured), the fun-chip icon and its spinner
            d.BtnLobby = Btn(root, "BtnLobby", "Lobby");
            d.GameTabListVC = Add<GameTabListVC>(root, "GameTabListVC");
            d.BtnProfile = Btn(root, "BtnProfile", "Profile");
            d.BtnAddFunChips = Btn(root, "BtnAddFunChips", "Refresh");
            d.imgFunChip = Kid(root, "imgFunChip", typeof(Image));
            d.imgFunChipRotate = Off(Kid(root, "imgFunChipRotate", typeof(Image)));
            d.BtnAddCash = Btn(root, "BtnAddCash", "Add Cash");
            d.BtnReedeemBonus = Btn(root, "BtnReedeemBonus", "Redeem");
            d.BtnOnlinePlayer = Btn(root, "BtnOnlinePlayer", "Online");
            d.BtnAlreadyJoinedGames = Btn(root, "BtnAlreadyJoinedGames", "My Games");
            d.BtnLevel = Btn(root, "BtnLevel", "Level");
            d.BtnLogout = Btn(root, "BtnLogout", "Logout");

            // the lobby panel: cash/practice/tournament and game-kind toggles in their groups, each toggle's label its Text
            var panel = d.DashboardPanel = Kid(root, "DashboardPanel");
            var cats = Add<ToggleGroup>(panel, "toggleGroupCategory");
            d.Toggle_BtnPFC = Tgl(panel, "Toggle_BtnPFC", "Play for Cash", true, cats);
            d.Toggle_TextPFC = d.Toggle_BtnPFC.GetComponentInChildren<Text>();
            d.Toggle_BtnPFF = Tgl(panel, "Toggle_BtnPFF", "Play for Fun", false, cats);
            d.Toggle_TextPFF = d.Toggle_BtnPFF.GetComponentInChildren<Text>();
            d.Toggle_BtnTournament = Tgl(panel, "Toggle_BtnTournament", "Tournament", false, cats);
            d.Toggle_TextTournament = d.Toggle_BtnTournament.GetComponentInChildren<Text>();
            var kinds = Add<ToggleGroup>(panel, "toggleGroupGameType");
            d.Toggle_PointsRummy13 = Tgl(panel, "Toggle_PointsRummy13", "Points", true, kinds);
            d.Toggle_PoolRummy = Tgl(panel, "Toggle_PoolRummy", "Pool", false, kinds);
            d.Toggle_DealRummy = Tgl(panel, "Toggle_DealRummy", "Deals", false, kinds);
            d.Toggle_PointsRummy21 = Tgl(panel, "Toggle_PointsRummy21", "21 Cards", false, kinds);
            d.BtnFilter = Btn(panel, "BtnFilter", "Filter");
            d.filterPlayersContainer = Add<Image>(panel, "filterPlayersContainer");
            d.Toggle_FilterPlayers2 = Tgl(d.filterPlayersContainer.gameObject, "Toggle_FilterPlayers2", "2");
            d.Toggle_FilterPlayers4 = Tgl(d.filterPlayersContainer.gameObject, "Toggle_FilterPlayers4", "4");
            d.Toggle_FilterPlayers6 = Tgl(d.filterPlayersContainer.gameObject, "Toggle_FilterPlayers6", "6");
            d.filterDeckContainer = Add<Image>(panel, "filterDeckContainer");
            d.Toggle_FilterDeck1 = Tgl(d.filterDeckContainer.gameObject, "Toggle_FilterDeck1", "1");
            d.Toggle_FilterDeck2 = Tgl(d.filterDeckContainer.gameObject, "Toggle_FilterDeck2", "2");
            d.Toggle_FilterDeck3 = Tgl(d.filterDeckContainer.gameObject, "Toggle_FilterDeck3", "3");
            d.filterBetContainer = Add<Image>(panel, "filterBetContainer");
            d.Toggle_FilterBetL = Tgl(d.filterBetContainer.gameObject, "Toggle_FilterBetL", "Low");
            d.Toggle_FilterBetM = Tgl(d.filterBetContainer.gameObject, "Toggle_FilterBetM", "Medium");
            d.Toggle_FilterBetH = Tgl(d.filterBetContainer.gameObject, "Toggle_FilterBetH", "High");
            d.filterDealContainer = Add<Image>(panel, "filterDealContainer");
            d.Toggle_FilterDeal2 = Tgl(d.filterDealContainer.gameObject, "Toggle_FilterDeal2", "2");
            d.Toggle_FilterDeal3 = Tgl(d.filterDealContainer.gameObject, "Toggle_FilterDeal3", "3");
            d.Toggle_FilterDeal6 = Tgl(d.filterDealContainer.gameObject, "Toggle_FilterDeal6", "6");
            d.filterPoolContainer = Add<Image>(panel, "filterPoolContainer");
            d.Toggle_FilterPool101 = Tgl(d.filterPoolContainer.gameObject, "Toggle_FilterPool101", "101");
            d.Toggle_FilterPool201 = Tgl(d.filterPoolContainer.gameObject, "Toggle_FilterPool201", "201");

            // the list's column headers (two are relabelled by the game-kind toggles) and the list
            var head = Kid(panel, "header");
            Add<Text>(head, "TxtHeader_Name").text = "Name";
            d.TxtHeader_Deck = Add<Text>(head, "TxtHeader_Deck");
            d.TxtHeader_Deck.text = "Decks";
            Add<Text>(head, "TxtHeader_Seats").text = "Seats";
            d.TxtHeader_PointsPrize_Value = Add<Text>(head, "TxtHeader_PointsPrize_Value");
            d.TxtHeader_PointsPrize_Value.text = "Points Value";
            Add<Text>(head, "TxtHeader_EntryFee").text = "Entry Fee";
            Add<Text>(head, "TxtHeader_ActivePlayers").text = "Players";
            d.GameListVC = Add<GameListVC>(panel, "GameListVC");
            d.gameObjectEmpty = Off(Kid(panel, "gameObjectEmpty", typeof(Text)));
            // the joined-games panel is made from its prefab when asked for: until then the field is an empty reference, which
            // an inactive panel stands for (the wiring would fill a null one with a live panel)
            d.MyJoinedGame = Off(Add<MyJoinedGame>(panel, "MyJoinedGame"));

            d.GamePlayContainer = Kid(root, "GamePlayContainer");
        }
    }
}
