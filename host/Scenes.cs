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
            Player.RegisterScene("Dashboard_Web", () => Go("Dashboard_Web", typeof(Canvas), T("Dashboard_Web")));
        }

        // The first scene: the splash bar, and the managers that live on across scenes (DontDestroyOnLoad).
        static void Splash()
        {
            Go("Splash", typeof(Canvas), typeof(global::Splash)); // slider, progressText

            var serverGo = Go("KpServerManager");
            var server = serverGo.AddComponent<KpServerManager>();
            server.canvas = Kid(serverGo, "canvas", typeof(Canvas));
            server.loading = LoadingPanel(server.canvas, "loading");
            var signal = server.signalContainerObj = Add<NetworkSignalContainer>(server.canvas, "NetworkSignalContainer", typeof(Animator));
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

            var signUp = ls.SignUp = Off(Add<SignUp>(root, "SignUp"));
            signUp.BtnShowPassword = Btn(signUp.gameObject, "BtnShowPassword");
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
    }
}
