// The desktop/WebGL lobby Dashboard_Web (issue 8): login, game list, tables as tabs, joined games, chips, logout, kick.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Rummy.Tests
{
    /// <summary>
    /// Every test starts a Game on a desktop or WebGL platform, so the login lands on Dashboard_Web
    /// instead of the mobile lobby; Windows() is the common path.
    /// </summary>
    public class DesktopLobbyTests
    {
        /// <summary>
        /// Put into the WebGL page URL and expected back as the USER_ID of the login it triggers;
        /// it is the same literal as AccountTests' Token.
        /// </summary>
        const string Self = "7f3c9a2e5b1d4c8f9e0a6b2d1c3e5f70";
        /// <summary>
        /// Path prefix, with a trailing slash, for the lobby panel's children; TrimEnd drops the
        /// slash where the panel itself is looked up.
        /// </summary>
        const string Lobby = "Dashboard_Web/DashboardPanel/";

        /// <summary>
        /// params passes the settings on as the Game's settings array.
        /// </summary>
        static Game Start(params string[] settings) => new Game(settings);

        /// <summary>
        /// Login returns the Game, so starting and logging in chain into one call.
        /// </summary>
        static Game Windows() => Start("--platform=WindowsPlayer").Login();

        /// <summary>
        /// A successful JOIN_TABLE reply naming the given table id; after it goes to Packet, the
        /// next Play opens a table whose tab shows that id.
        /// </summary>
        static string Join(string tableId) =>
            "{\"errorCode\":\"0\",\"message\":\"Table joined\",\"responsePacket\":\"" + tableId + "\"}";

        /// <summary>
        /// A GET_JOIN_GAME_LIST reply with exactly one joined game and no tournaments. Its tableId
        /// is shown in the row and sent back as the rejoin's TABLE_ID.
        /// </summary>
        static string JoinedGames(string tableId, string token) =>
            "{\"errorCode\":\"0\",\"responsePacket\":{\"alreadyJoinedGameBeans\":[{\"tableId\":\"" + tableId +
            "\",\"userGameToken\":\"" + token + "\",\"responsePacket\":{\"token\":\"G1006\",\"gameType\":\"Cash\",\"gameTitle\":\"Pool 101\"," +
            "\"gameSubType\":\"Pool\",\"seats\":\"6\",\"entryFee\":\"25\",\"poolGameType\":\"101\"}}],\"alreadyJoinedTournamentBeans\":[]}}";

        /// <summary>
        /// Gets the Dashboard_Web component so tests can read its GamePlayList directly.
        /// </summary>
        static Dashboard_Web Dashboard(Game g) => g.Find("Dashboard_Web").GetComponent<Dashboard_Web>();

        /// <summary>
        /// The tab ids in child order of the tab table view, each read from a GameTabCell's TxtId.
        /// </summary>
        static string[] Tabs(Game g) =>
            g.Find("Dashboard_Web/GameTabListVC/tableView").GetComponentsInChildren<GameTabCell>().Select(c => c.TxtId.text).ToArray();

        /// Play on a row: the confirmation, Join, JOIN_TABLE's reply opens the table.
        static void Play(Game g, string cell) =>
            g.Do("click " + Lobby + "GameListVC/tableView/" + cell + "/BtnAction", "click Dashboard_Web/Panel-alert(Clone)/BtnOk", "wait 1");

        [Fact]
        public void LoginLandsOnTheDesktopLobbyWithNameAndChips()
        {
            using (var g = Windows())
            {
                // The header shows the name and both chip balances, and exactly one PLAYER_INFO
                // request is sent.
                Assert.Contains("[scene] Dashboard_Web", g.Output);
                Assert.Contains("TxtUserName \"Player1\"", g.Show("Dashboard_Web/TxtUserName"));
                Assert.Contains("TxtFunChips \"8540\"", g.Show("Dashboard_Web/TxtFunChips"));
                Assert.Contains("TxtCashAmount \"1250.5\"", g.Show("Dashboard_Web/TxtCashAmount"));
                Assert.Single(g.Sent("PLAYER_INFO"));
            }
        }

        [Fact]
        public void GameListFollowsTheGameKindAndCashOrFunToggles()
        {
            using (var g = Windows())
            {
                var points = g.Show(Lobby + "GameListVC");
                Assert.Contains("TxtPoitnsValue \"0.05\"", points);
                // The default points list has four GameListCell rows.
                Assert.Equal(4, g.Find(Lobby + "GameListVC/tableView").GetComponentsInChildren<Assets.Scripts.GameListCell>().Length);

                // Each toggle switch is followed by "wait 1" so the list can reload. Pool switches
                // the header to "Type" and shows the pool filters.
                g.Do("click " + Lobby + "Toggle_PoolRummy", "wait 1");
                Assert.Contains("TxtHeader_Deck \"Type\"", g.Show(Lobby + "header"));
                Assert.Contains("TxtName \"Pool 201\"", g.Show(Lobby + "GameListVC"));
                Assert.Contains("Toggle_FilterPool101", g.Show(Lobby + "filterPoolContainer"));

                g.Do("click " + Lobby + "Toggle_DealRummy", "wait 1");
                var deals = g.Show(Lobby + "GameListVC");
                Assert.Contains("TxtName \"Best of 2\"", deals);
                Assert.Contains("TxtName \"Best of 6\"", deals);

                // After this toggle the rows show an entry fee of 100.
                g.Do("click " + Lobby + "Toggle_BtnPFF", "wait 1");
                Assert.Contains("TxtEntryFee \"100\"", g.Show(Lobby + "GameListVC"));
            }
        }

        [Fact]
        public void OnlinePlayersAndActivePlayersPerGameShow()
        {
            using (var g = Windows())
            {
                // A single SERVER_STATICS request at login fills the online-player count.
                Assert.Single(g.Sent("SERVER_STATICS"));
                Assert.Contains("\"1284\"", g.Show("Dashboard_Web/TxtOnlinePlayer"));
                // push delivers an unrequested server message; after it, the third row (Cell 2)
                // shows its active players.
                g.Do("push TABLE_GROUP_STATICS TABLE_GROUP_STATICS.json", "wait 1");
                Assert.Contains("TxtActivePlayers \"27\"", g.Show(Lobby + "GameListVC/tableView/Cell 2"));
            }
        }

        [Fact]
        public void TablesOpenAsTabsThatSwitchAndCloseOnLeaving()
        {
            using (var g = Windows())
            {
                // Joins the first row's game, G1001, with the default JOIN_TABLE reply, whose
                // table becomes the T5001 tab checked below.
                Play(g, "Cell 0");
                Assert.Equal("G1001", g.Sent("JOIN_TABLE").Single().GetUtfString("GAME_ID"));
                // The latest table event after joining is TAKE_SEAT.
                Assert.Equal("TAKE_SEAT", g.Sent("GAME_TABLE_EVENT").Last().GetUtfString("TABLE_EVENT_TYPE"));
                g.Do("click Dashboard_Web/BtnLobby", "wait 1");
                // Sets a different JOIN_TABLE reply so the second table gets its own id, T5002.
                g.Packet("JOIN_TABLE.json", Join("T5002"));
                Play(g, "Cell 2");
                Assert.Equal(new[] { "T5001", "T5002" }, Tabs(g));
                var tables = Dashboard(g).GamePlayList.Cast<GamePlay>().ToList();
                // GamePlayList is in tab order, and only the newest table is selected.
                Assert.Equal(new[] { false, true }, tables.Select(t => t.IsSelected));

                // "#0" and "#1" pick the first and second of two same-named clones; clicking a tab
                // selects only its table.
                g.Do("click Dashboard_Web/GameTabListVC/tableView/GTabCell(Clone)#0", "wait 1");
                Assert.Equal(new[] { true, false }, tables.Select(t => t.IsSelected));
                g.Do("click Dashboard_Web/GameTabListVC/tableView/GTabCell(Clone)#1", "wait 1");
                Assert.Equal(new[] { false, true }, tables.Select(t => t.IsSelected));
                g.Do("click Dashboard_Web/BtnLobby", "wait 1");
                // The lobby button deselects every table, and the button itself shows red.
                Assert.Equal(new[] { false, false }, tables.Select(t => t.IsSelected));
                Assert.Equal(Color.red, g.Find("Dashboard_Web/BtnLobby").GetComponent<Image>().color);

                var table = "Dashboard_Web/GamePlayContainer/Panel-gameplay(Clone)/";
                // Leaving needs the confirm alert inside the table's own popup container;
                // afterwards the last table event is LEAVE_TABLE and only the T5002 tab remains.
                g.Do("click " + table + "BtnLeaveTable", "click " + table + "Canvas_For_PopupContainerObj/Panel-alert(Clone)/BtnOk", "wait 1");
                Assert.Equal("LEAVE_TABLE", g.Sent("GAME_TABLE_EVENT").Last().GetUtfString("TABLE_EVENT_TYPE"));
                Assert.Equal(new[] { "T5002" }, Tabs(g));
            }
        }

        [Fact]
        public void JoinedGamesListRejoinsATableAsATab()
        {
            using (var g = Windows())
            {
                // The joined-games reply is set before the list is opened, so the list shows
                // T7001.
                g.Packet("GET_JOIN_GAME_LIST.json", JoinedGames("T7001", "UGT7001"));
                g.Do("click Dashboard_Web/BtnAlreadyJoinedGames", "wait 1");
                var list = Lobby + "MyGameContainer(Clone)/tableView/MyGamesCell(Clone)";
                Assert.Contains("\"ID - #T7001 - Pool 101\"", g.Show(list));
                Assert.DoesNotContain("dashboard_MobileObj", g.Show(Lobby + "MyGameContainer(Clone)")); // no screen in the prefab
                // The row's btnAction sends exactly one table event, EXISTING_PLAYER_REJOIN_TABLE,
                // and the table opens as the only tab.
                g.Do("click " + list + "/btnAction", "wait 1");
                var rejoin = g.Sent("GAME_TABLE_EVENT").Single();
                Assert.Equal("EXISTING_PLAYER_REJOIN_TABLE", rejoin.GetUtfString("TABLE_EVENT_TYPE"));
                Assert.Equal("T7001", rejoin.GetUtfString("TABLE_ID"));
                Assert.Equal(new[] { "T7001" }, Tabs(g));
            }
        }

        [Fact]
        public void RefreshFunChipsShowsTheNewChipsOrTheError()
        {
            using (var g = Windows())
            {
                // The first refresh uses the default reply, which shows 10000 fun chips.
                g.Do("click Dashboard_Web/BtnAddFunChips", "wait 1");
                Assert.Contains("\"10000\"", g.Show("Dashboard_Web/TxtFunChips"));
                // The second reply is an error. Its message becomes the alert, two requests have
                // gone out in total, and the fun-chip image stays active.
                g.Packet("REFRESH_PRACTICE_CHIPS.json", "{\"errorCode\":\"1\",\"message\":\"Chips can be refreshed below 1000 only\"}");
                Assert.Contains("[alert] Chips can be refreshed below 1000 only", g.Do("click Dashboard_Web/BtnAddFunChips", "wait 1"));
                Assert.Equal(2, g.Sent("REFRESH_PRACTICE_CHIPS").Count);
                Assert.True(g.Find("Dashboard_Web/imgFunChip").activeSelf);
            }
        }

        [Fact]
        public void ProfileAndDepositButtonsOpenTheirPages()
        {
            using (var g = Windows())
            {
                // Both buttons open their pages as [url] prints.
                var printed = g.Do("click Dashboard_Web/BtnProfile", "click Dashboard_Web/BtnAddCash");
                Assert.Contains("[url] https://game-portal.example/mobile_app/account", printed);
                Assert.Contains("[url] https://game-portal.example/mobile_app/deposit", printed);
            }
        }

        [Fact]
        public void LogoutReturnsToTheLoginScreen()
        {
            using (var g = Windows())
            {
                // Logout asks first; Ok sends one LOGOUT and switches scenes, so Dashboard_Web no
                // longer exists.
                Assert.Contains("[alert] Are you sure you want to logout", g.Do("click Dashboard_Web/BtnLogout"));
                Assert.Contains("[scene] LoginSignUp", g.Do("click Dashboard_Web/Panel-alert(Clone)/BtnOk", "wait 1"));
                Assert.Single(g.Sent("LOGOUT"));
                Assert.Null(g.Find("Dashboard_Web"));
            }
        }

        [Fact]
        public void KickShowsTheAlertAndReturnsToTheLoginScreen()
        {
            using (var g = Windows())
            {
                // The kick alert appears under KpServerManager's canvas, not the dashboard, and
                // its Ok leads back to the login screen.
                Assert.Contains("[alert] You already playing this game from another screen/device.", g.Do("kick", "wait 1"));
                Assert.Contains("[scene] LoginSignUp", g.Do("click KpServerManager/canvas/Panel-alert(Clone)/BtnOk", "wait 1"));
                Assert.Null(g.Find("Dashboard_Web"));
            }
        }

        // Platforms: WebGL logs in from the page URL and joins its game at once (or says it is not there); macOS logs in
        // from the login screen like Windows.
        [Fact]
        public void WebGlLogsInFromTheUrlAndMacFromTheLoginScreen()
        {
            // The query fields are separated by "&": the token, then UGT42 as given, then a game
            // id and its kind, appended separately for each start.
            const string url = "--url=https://play.example/rummy/?" + Self + "&UGT42&";
            using (var g = new Game("--platform=WebGLPlayer", url + "G1003&Cash"))
            {
                // Two seconds are enough, since no splash-then-login screen is waited on.
                g.Do("wait 2");
                Assert.Contains("[scene] Dashboard_Web", g.Output);
                Assert.Equal(Self, g.Sent("LOGIN").Single().GetUtfString("USER_ID"));
                Assert.Equal("G1003", g.Sent("JOIN_TABLE").Single().GetUtfString("GAME_ID"));
                Assert.Equal(new[] { "T5001" }, Tabs(g));
                // The lobby panel stays hidden while the game named in the URL is open.
                Assert.False(g.Find(Lobby.TrimEnd('/')).activeSelf);
            }
            // A game id the lobby does not list gets the not-available alert.
            using (var g = new Game("--platform=WebGLPlayer", url + "G9999&Cash"))
                Assert.Contains("[alert] This game is not available.", g.Do("wait 2"));

            using (var g = Start("--platform=OSXPlayer").Login())
            {
                Assert.Contains("[scene] Dashboard_Web", g.Output);
                // The LOGIN packet's DEVICE_TYPE follows the platform setting.
                Assert.Equal("UNITY_STANDALONE_OSX", g.Sent("LOGIN").Single().GetUtfString("DEVICE_TYPE"));
            }
        }
    }
}
