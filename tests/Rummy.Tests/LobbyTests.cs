// The mobile lobby Dashboard_Mobile (issue 5, J12-J21): header, online players, game list, stake slider, Play Now,
// fun chips, settings, side menu, joined games, logout; and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Rummy.Tests
{
    /// <summary>
    /// Each test starts a fresh Game, usually logged in with the first alert dismissed, and clicks
    /// through lobby paths. Some tests check the show output, others the requests sent. The last
    /// two tests call the data models directly on the sample server JSON, without running the
    /// program.
    /// </summary>
    public class LobbyTests
    {
        /// <summary>
        /// Has the same value as LobbyPagesTests.Token: the access token of the sample login, sent
        /// as USER_ID.
        /// </summary>
        const string Self = "7f3c9a2e5b1d4c8f9e0a6b2d1c3e5f70";
        /// <summary>
        /// These prefixes end with "/" so child names can be appended directly.
        /// </summary>
        const string Lobby = "Dashboard_Mobile/";
        const string Sel = Lobby + "gameSelectionContainerObj/";
        const string Slider = Lobby + "gameListContainerObj/sliderGameList/";
        const string Alert = Lobby + "Panel-alert(Clone)/";
        const string Menu = Lobby + "menuContainerObj/";

        /// Logged in, in the lobby, the start's location alert dismissed.
        static Game InLobby(params string[] settings)
        {
            // Login leaves the lobby behind a location alert on the first start, and InLobby
            // dismisses it.
            var g = new Game(settings).Login();
            g.Do("click " + Alert + "BtnOk");
            return g;
        }

        /// <summary>
        /// Regex.Escape is needed because names such as "valueObject(Clone)" contain parentheses.
        /// For example, two list rows give Count(list, "valueObject(Clone)") == 2.
        /// </summary>
        static int Count(string text, string what) => Regex.Matches(text, Regex.Escape(what)).Count;

        /// <summary>
        /// Rows count from 0. The menu must be opened first, in the same Do, because the cells are
        /// clicked inside it.
        /// </summary>
        static string MenuItem(int i) => "click " + Menu + "tableView/MenuCell(Clone)#" + i + "/btnAction";

        [Fact]
        public void HeaderShowsThePlayerFromPlayerInfo()
        {
            // --web-data points downloads at data/web, so the avatar loads from a local file.
            using (var g = new Game("--web-data=" + Path.Combine(AppContext.BaseDirectory, "data", "web")).Login())
            {
                var header = g.Show(Lobby + "dashboardHeaderObj");
                Assert.Contains("tvUsername \"Player1\"", header);
                Assert.Contains("tvFunChips \"8540\"", header);
                Assert.Contains("tvCash \"1250.5\"", header);
                Assert.Contains("tvBonus \"75\"", header);
                Assert.Contains("imgUser <", header); // the downloaded avatar (a blank placeholder)
                var sent = g.Sent("PLAYER_INFO").Single();
                Assert.Equal(Self, sent.GetUtfString("USER_ID"));
                // The player info request carries both the token and the session id from the login
                // answer.
                Assert.Equal("5e8a1c2b9d4f6a3e", sent.GetUtfString("SESSION_ID"));
            }
        }

        [Fact]
        public void OnlinePlayersFollowTheServerStaticsPush()
        {
            using (var g = InLobby())
            {
                // Before the push, the online count is not shown.
                Assert.DoesNotContain("1284", g.Show(Lobby + "dashboardHeaderObj/tvOnlinePlayers"));
                g.Do("push SERVER_STATICS SERVER_STATICS.json");
                Assert.Contains("tvOnlinePlayers \"1284\"", g.Show(Lobby + "dashboardHeaderObj/tvOnlinePlayers"));
                // The count arrives only by push; the client never requests it.
                Assert.Empty(g.Sent("SERVER_STATICS"));
            }
        }

        [Fact]
        public void GameListOfThePreSelectedBlindTabShowsAtLogin()
        {
            using (var g = InLobby())
            {
                var list = g.Show(Slider);
                // At login, the Blind tab, Points and 6 seats are preselected.
                Assert.Equal(1, Count(list, "valueObject(Clone)")); // Blind Points for 6: G1011, not G1003/G1004
                Assert.Contains("txtPointValue \"0.1\"", list);
                Assert.Contains("txtEntryFee \"8\"", list);
                Assert.DoesNotContain("NoAvailableGames", list);
                Assert.Contains("\"Point Value\"", g.Show(Lobby + "gameListHeaderObj"));
            }
        }

        [Fact]
        public void GameListFollowsTabsAndFilters()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Sel + "toggleCash");
                var list = g.Show(Slider);
                // Changing the tab keeps Points and 6 seats, so two cash rows remain.
                Assert.Equal(2, Count(list, "valueObject(Clone)")); // Cash Points for 6: G1003, G1004
                Assert.Contains("txtPointValue \"0.1\"", list);
                Assert.Contains("txtEntryFee \"8\"", list);
                Assert.Contains("\"Point Value\"", g.Show(Lobby + "gameListHeaderObj"));

                g.Do("click " + Sel + "togglePool");
                list = g.Show(Slider);
                Assert.Equal(1, Count(list, "valueObject(Clone)"));
                Assert.Contains("txtEntryFee \"25\"", list);
                // Pool rows have no point value. The header's first column becomes "Entry Fee" and
                // the second becomes "Prize".
                Assert.DoesNotContain("pointValueContainer", list);
                var header = g.Show(Lobby + "gameListHeaderObj");
                Assert.Contains("BtnPointValue [button]\n    Text \"Entry Fee\"", header.Replace("\r", ""));
                Assert.Contains("\"Prize\"", header);
                // The filters combine as they are clicked: Pool 201 gives an entry of 50, and then
                // 2 players gives 20.
                g.Do("click " + Sel + "togglePool201");
                Assert.Contains("txtEntryFee \"50\"", g.Show(Slider));
                g.Do("click " + Sel + "togglePlayer2");
                Assert.Contains("txtEntryFee \"20\"", g.Show(Slider));

                g.Do("click " + Sel + "toggleDeal", "click " + Sel + "toggleDeal4"); // 4 deals: 4 players, none
                list = g.Show(Slider);
                Assert.Contains("NoAvailableGames\n    Text \"No Active Games\"", list.Replace("\r", ""));
                // With no rows, the Play Now button is not built either.
                Assert.DoesNotContain("btnPlayNow", list);

                g.Do("click " + Sel + "btnClearFilters");
                list = g.Show(Slider);
                // Clearing keeps the Deal tab but drops the deal count and seat filters. That
                // leaves the two cash deal games, G1009 and G1010.
                Assert.Equal(2, Count(list, "valueObject(Clone)")); // Best of 2, Best of 6
                Assert.Contains("btnPlayNow", list);
                Assert.DoesNotContain("NoAvailableGames", list);

                g.Do("click " + Sel + "toggleBlind");
                Assert.Equal(1, Count(g.Show(Slider), "valueObject(Clone)")); // Blind Best of 2

                g.Do("click " + Sel + "togglePractice");
                list = g.Show(Slider);
                // Practice rows show neither the stake slider nor an entry fee, yet Play Now stays
                // available.
                Assert.Equal(2, Count(list, "valueObject(Clone)"));
                Assert.DoesNotContain("sliderParent", list);
                Assert.DoesNotContain("entryFeeContainer", list);
                Assert.Contains("btnPlayNow", list);
            }
        }

        [Fact]
        public void StakeSliderMovesByMinusPlusAndDrag()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Sel + "toggleCash", "click " + Sel + "btnClearFilters"); // 0.05, 1, 0.1, 0.5
                // A Func, so that each call reads the current show output again.
                Func<string> stake = () => g.Show(Slider + "pointValueContainer") + g.Show(Slider + "entryFeeContainer");
                Assert.Contains("\"0.05\"", stake());
                g.Do("click " + Slider + "sliderParent/btnMinus");
                // Minus at the first stake leaves it at 0.05.
                Assert.Contains("\"0.05\"", stake());
                g.Do("click " + Slider + "sliderParent/btnPlus", "click " + Slider + "sliderParent/btnPlus");
                Assert.Contains("txtPointValue \"0.1\"", stake());
                // Across these rows, each entry fee is 80 times its point value: 0.05 gives 4, 0.1
                // gives 8, and 1 gives 80.
                Assert.Contains("txtEntryFee \"8\"", stake());
                g.Do("click " + Slider + "sliderParent/btnMinus");
                Assert.Contains("txtPointValue \"1\"", stake());
                Assert.Contains("txtEntryFee \"80\"", stake());
                // Dragging the slider onto btnPlus moves it to the last stake, 0.5. Dragging it
                // onto btnMinus moves it back to the first, 0.05.
                g.Do("drag " + Slider + "sliderParent/sliderObj " + Slider + "sliderParent/btnPlus");
                Assert.Contains("txtPointValue \"0.5\"", stake());
                Assert.Contains("sliderObj [slider 3.5]", g.Show(Slider + "sliderParent"));
                g.Do("drag " + Slider + "sliderParent/sliderObj " + Slider + "sliderParent/btnMinus");
                Assert.Contains("txtEntryFee \"4\"", stake());
            }
        }

        [Fact]
        public void PlayNowJoinsAndOpensTheTable()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Sel + "togglePractice", "click " + Slider + "btnPlayNow");
                // Play Now only asks for confirmation first. The question names the game type, the
                // seats and the entry.
                Assert.Contains("[alert] Do you want to join game of type :-  Points(2), Entry - 160", g.Output);
                Assert.Contains("BtnOk [button]\n    Text \"Join\"", g.Show(Alert).Replace("\r", ""));
                g.Do("click " + Alert + "BtnOk");
                var join = g.Sent("JOIN_TABLE").Single();
                Assert.Equal("G1014", join.GetUtfString("GAME_ID"));
                Assert.Equal("Practice", join.GetUtfString("GAME_TYPE"));
                Assert.Equal(Self, join.GetUtfString("USER_ID"));
                Assert.Equal("UNITY_ANDROID", join.GetUtfString("DEVICE_TYPE"));
                // No table event is sent until the table has loaded.
                Assert.Empty(g.Sent("GAME_TABLE_EVENT"));

                g.Do("wait 3");
                Assert.NotNull(g.Find(Lobby + "GamePlayContainer/Panel-gameplay(Clone)"));
                var seat = g.Sent("GAME_TABLE_EVENT").Single();
                Assert.Equal("TAKE_SEAT", seat.GetUtfString("TABLE_EVENT_TYPE"));
                // After "wait 3", the seat is taken on the table the join answer named.
                Assert.Equal("T5001", seat.GetUtfString("TABLE_ID"));
            }
        }

        [Fact]
        public void CashPlayNeedsTheDeviceLocation()
        {
            // Two failing cases. With location off, the player is asked to allow it. With location
            // on but at 0,0, the client treats the position as still being fetched. In neither
            // case is a join asked or sent.
            foreach (var (settings, alert) in new[]
            {
                (new string[0], "[alert] To play cash game allow location access in device's settings."),
                (new[] { "--location=on", "--latitude=0", "--longitude=0" }, "[alert] Fetching your device location, check whether location access allowed"),
            })
                using (var g = InLobby(settings))
                {
                    g.Do("click " + Sel + "toggleCash");
                    Assert.Contains(alert, g.Do("click " + Slider + "btnPlayNow"));
                    Assert.DoesNotContain("Do you want to join", g.Output);
                    Assert.Empty(g.Sent("JOIN_TABLE"));
                }

            using (var g = InLobby("--location=on", "--latitude=12.97", "--longitude=77.59"))
            {
                g.Do("click " + Sel + "toggleCash", "click " + Slider + "btnPlayNow", "click " + Alert + "BtnOk");
                var join = g.Sent("JOIN_TABLE").Single();
                // With real coordinates, the join sends them as text exactly as the host gave
                // them.
                Assert.Equal("12.97", join.GetUtfString("LATITUDE"));
                Assert.Equal("77.59", join.GetUtfString("LONGITUDE"));
                Assert.Equal("Cash", join.GetUtfString("GAME_TYPE"));
            }
        }

        [Fact]
        public void RefreshFunChipsShowsTheNewChips()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Lobby + "dashboardHeaderObj/btnRefreshFunChips");
                // The header shows the refreshed count right after the click, with no wait.
                Assert.Contains("tvFunChips \"10000\"", g.Show(Lobby + "dashboardHeaderObj/tvFunChips"));
                Assert.Equal("Player1", g.Sent("REFRESH_PRACTICE_CHIPS").Single().GetUtfString("USER_NAME"));
                // The new chips are also written into the saved login data.
                Assert.Equal("10000", KpPrefs.Get_LoggedInUserData().responsePacket.wallet_account.fun_chips);
            }
        }

        [Fact]
        public void SettingsTogglesSendUserSettings()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Lobby + "dashboardHeaderObj/btnSettings");
                const string Panel = Lobby + "Panel-setting(Clone)/";
                var panel = g.Show(Panel);
                Assert.Contains("toggleAudio [off]", panel); // sound 0, vibrate 0, showChips 0
                Assert.Contains("toggleVibration [off]", panel);
                Assert.Contains("toggleShowChips [on]", panel);

                g.Do("click " + Panel + "toggleAudio", "click " + Panel + "toggleVibration", "click " + Panel + "toggleShowChips");
                // Each tap sends all three settings as they stand after it, joined here as digits.
                // The three taps turn on SOUND, VIBRATE and SHOW_CHIPS one at a time.
                var sent = g.Sent("USER_SETTINGS").Select(s => s.GetInt("SOUND") + "" + s.GetInt("VIBRATE") + s.GetInt("SHOW_CHIPS"));
                Assert.Equal(new[] { "100", "110", "111" }, sent);
                Assert.Equal(Self, g.Sent("USER_SETTINGS")[0].GetUtfString("USER_ID"));
                Assert.Contains("toggleAudio [on]", g.Show(Panel));

                g.Do("click " + Lobby + "dashboardHeaderObj/btnSettings"); // a second tap hides it
                Assert.Contains("(inactive)", g.Show(Lobby + "Panel-setting(Clone)"));
            }
        }

        [Fact]
        public void SideMenuListsItsItemsAndEachActs()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Lobby + "dashboardFooterObj/btnMenu");
                // The titles are read in row order, which is also the order MenuItem's indexes
                // follow.
                var titles = Regex.Matches(g.Show(Menu + "tableView"), "tvTitle \"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value);
                Assert.Equal(new[] { "Profile", "Transactions", "Add Cash", "Withdraw", "Settings", "Joined Games",
                                     "Invite Friend", "Promotion", "Help", "Logout" }, titles);
                g.Do("click " + Menu + "btnClose1");
                Assert.Contains("(inactive)", g.Show(Menu));
                // Both btnClose1 and btnClose2 hide the menu.
                g.Do("click " + Lobby + "dashboardFooterObj/btnMenu", "click " + Menu + "btnClose2");
                Assert.Contains("(inactive)", g.Show(Menu));

                // Index i is menu row i. Row 5 is null because Joined Games opens a list, not a
                // page; it is tested below.
                var pages = new[] { "account", "transactions", "deposit", "withdraw", "preferences", null, "bring_a_friend", "promotions", "help" };
                for (int i = 0; i < pages.Length; i++)
                {
                    if (pages[i] == null) continue;
                    g.Do("click " + Lobby + "dashboardFooterObj/btnMenu", MenuItem(i));
                    Assert.Contains("{web https://cardclub.example/mobile_app/" + pages[i] + "?access_token=" + Self, g.Show(Lobby + "WebContainer"));
                    Assert.Contains("(inactive)", g.Show(Menu));
                }

                g.Do("click " + Lobby + "dashboardFooterObj/btnMenu", MenuItem(5));
                // Joined Games opens its container and fetches the list once.
                Assert.NotNull(g.Find(Lobby + "MyGameContainer(Clone)"));
                Assert.Single(g.Sent("GET_JOIN_GAME_LIST"));
                g.Do("click " + Lobby + "dashboardFooterObj/btnMenu", MenuItem(9));
                Assert.Contains("[alert] Are you sure you want to logout from the game?", g.Output);
            }
        }

        [Fact]
        public void JoinedGamesListAndRejoin()
        {
            using (var g = InLobby())
            {
                g.Do("click " + Lobby + "dashboardHeaderObj/btnMyGames");
                // The list request is sent as soon as the container opens.
                Assert.Equal(Self, g.Sent("GET_JOIN_GAME_LIST").Single().GetUtfString("USER_ID"));
                var rows = g.Show(Lobby + "MyGameContainer(Clone)");
                Assert.Contains("Text \"ID - #T4207 - Pool 101\"", rows);
                Assert.Contains("Text \"(6p - 101 - Rs 25)\"", rows);
                Assert.DoesNotContain("tvEmptyGame", rows);

                // With one row, the unnumbered cell name matches it. Rejoining closes the list and
                // opens the table.
                g.Do("click " + Lobby + "MyGameContainer(Clone)/tableView/MyGamesCell(Clone)/btnAction", "wait 3");
                Assert.Null(g.Find(Lobby + "MyGameContainer(Clone)"));
                Assert.NotNull(g.Find(Lobby + "GamePlayContainer/Panel-gameplay(Clone)"));
                var rejoin = g.Sent("GAME_TABLE_EVENT").Single();
                Assert.Equal("EXISTING_PLAYER_REJOIN_TABLE", rejoin.GetUtfString("TABLE_EVENT_TYPE"));
                Assert.Equal("T4207", rejoin.GetUtfString("TABLE_ID"));
                // The rejoin carries the table id and the row's game token.
                Assert.Equal("4207001", rejoin.GetUtfString("USER_GAME_TOKEN"));
            }
        }

        [Fact]
        public void LogoutConfirmsClearsThePrefsAndShowsTheLogin()
        {
            using (var g = InLobby())
            {
                Assert.True(KpPrefs.Get_IsLoggedIn());
                g.Do("click " + Lobby + "dashboardFooterObj/btnMenu", MenuItem(9));
                Assert.Contains("BtnOk [button]\n    Text \"Yes\"", g.Show(Alert).Replace("\r", ""));
                // Cancel sends nothing and keeps the player logged in.
                g.Do("click " + Alert + "BtnCancel");
                Assert.Empty(g.Sent("LOGOUT"));

                g.Do("click " + Lobby + "dashboardFooterObj/btnMenu", MenuItem(9), "click " + Alert + "BtnOk", "wait 1");
                Assert.Single(g.Sent("LOGOUT"));
                Assert.Contains("[scene] LoginSignUp", g.Output);
                // Logging out clears both the logged-in flag and the saved user data.
                Assert.False(KpPrefs.Get_IsLoggedIn());
                Assert.Null(KpPrefs.Get_LoggedInUserData());
            }
        }

        [Fact]
        public void ServerRefusalsShowTheirMessage()
        {
            // A refused player info reaches the player right after login, and its OK returns to
            // the login screen.
            using (var g = new Game().Packet("PLAYER_INFO.json", "{\"errorCode\":\"1\",\"message\":\"Session expired, please login again.\"}").Login())
            {
                Assert.Contains("[alert] Session expired, please login again.", g.Output);
                g.Do("click KpServerManager/canvas/Panel-alert(Clone)/BtnOk");
                Assert.Contains("[scene] LoginSignUp", g.Output);
            }

            // Every refusal is set before the login, so each later request gets its error. The
            // joined list is an empty success.
            using (var g = new Game()
                .Packet("REFRESH_PRACTICE_CHIPS.json", "{\"errorCode\":\"1\",\"message\":\"Refresh allowed below 1000 chips.\"}")
                .Packet("JOIN_TABLE.json", "{\"errorCode\":\"1\",\"message\":\"Table is full.\"}")
                .Packet("USER_SETTINGS.json", "{\"errorCode\":\"1\",\"message\":\"Not saved\"}")
                .Packet("GET_JOIN_GAME_LIST.json", "{\"errorCode\":\"0\",\"responsePacket\":{\"alreadyJoinedGameBeans\":[]}}"))
            {
                g.Login().Do("click " + Alert + "BtnOk");
                g.Do("click " + Lobby + "dashboardHeaderObj/btnRefreshFunChips");
                Assert.Contains("[alert] Refresh allowed below 1000 chips.", g.Output);
                // The chips keep their value from the login data.
                Assert.Contains("tvFunChips \"8540\"", g.Show(Lobby + "dashboardHeaderObj/tvFunChips"));
                g.Do("click " + Alert + "BtnOk");

                g.Do("click " + Sel + "togglePractice", "click " + Slider + "btnPlayNow", "click " + Alert + "BtnOk");
                Assert.Contains("[alert] Table is full.", g.Output);
                // A refused join leaves an Ok alert instead of the Join question.
                Assert.Contains("BtnOk [button]\n    Text \"Ok\"", g.Show(Alert).Replace("\r", ""));
                Assert.DoesNotContain("[exception]", g.Output);
                g.Do("click " + Alert + "BtnOk", "wait 3");
                // No table is opened after a refusal, even after the usual wait.
                Assert.Null(g.Find(Lobby + "GamePlayContainer/Panel-gameplay(Clone)"));

                // a refused setting is set back: the next tap asks for the same value again
                const string Panel = Lobby + "Panel-setting(Clone)/";
                g.Do("click " + Lobby + "dashboardHeaderObj/btnSettings", "click " + Panel + "toggleVibration", "click " + Panel + "toggleVibration");
                // Both taps send VIBRATE 1, because the refusal set the toggle back to off.
                Assert.Equal(new[] { 1, 1 }, g.Sent("USER_SETTINGS").Select(s => s.GetInt("VIBRATE")));
                g.Do("click " + Panel + "btnClose");

                g.Do("click " + Lobby + "dashboardHeaderObj/btnMyGames");
                // An empty joined list shows the "No Active Games" label instead of rows.
                Assert.Contains("tvEmptyGame \"No Active Games\"", g.Show(Lobby + "MyGameContainer(Clone)"));
            }
        }

        [Fact]
        public void PlayerInfoIsReadAsSentAndWrittenBack()
        {
            var json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server", "PLAYER_INFO.json"));
            var read = (PlayerInfoResponse)BaseDataModel.ToObj_FromJson(json, typeof(PlayerInfoResponse));
            // The model is written back to JSON with ToJson and read again. Both reads must give
            // the same values.
            var again = (PlayerInfoResponse)BaseDataModel.ToObj_FromJson(read.ToJson(read), typeof(PlayerInfoResponse));
            foreach (var m in new[] { read, again })
            {
                Assert.Equal("0", m.errorCode);
                Assert.Equal("Player1", m.responsePacket.username);
                Assert.Equal(Self, m.responsePacket.access_token);
                // The balance keeps its text "1250.50" in the model. The header shows it as
                // 1250.5.
                Assert.Equal("1250.50", m.responsePacket.wallet_account.total_cash_balance);
                Assert.Equal("8540", m.responsePacket.wallet_account.fun_chips);
                Assert.True(m.responsePacket.getSound());
            }
        }

        [Fact]
        public void GameListFiltersPickByTypeKindSeatsPoolAndDeals()
        {
            var json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server", "GAME_LIST.json"));
            var r = (GameListResponse)BaseDataModel.ToObj_FromJson(json, typeof(GameListResponse));
            Func<System.Collections.Generic.List<GameListResponse.ResponsePacket>, string> ids = l => string.Join(",", l.Select(x => x.token));
            var cash = r.Get_Cash_GameList(r.responsePacket);
            // Of the sample games, 12 are cash and 8 are practice.
            Assert.Equal(12, cash.Count);
            Assert.Equal(8, r.Get_Practice_GameList(r.responsePacket).Count);
            // The last argument picks plain (0) or blind (1) games: Points gives G1001 to G1004
            // when plain and G1011 when blind.
            Assert.Equal("G1001,G1002,G1003,G1004", ids(r.Filter_GameList_With_GameSubType(cash, "Points", 0)));
            Assert.Equal("G1011", ids(r.Filter_GameList_With_GameSubType(cash, "Points", 1)));
            Assert.Equal("G1003,G1004", ids(r.Filter_GameList_With_SeatSize(r.Filter_GameList_With_GameSubType(cash, "Points", 0), "6")));
            var pool = r.Filter_GameList_With_GameSubType(cash, "Pool", 0);
            Assert.Equal("G1005,G1006", ids(r.Get_Pool_101_GameList(pool)));
            Assert.Equal("G1007,G1008", ids(r.Get_Pool_201_GameList(pool)));
            Assert.Equal("G1009", ids(r.Get_Deal_2_GameList(cash, 0)));
            Assert.Equal("G1012", ids(r.Get_Deal_2_GameList(cash, 1)));
            // No cash deal game is set for 4 deals, so the list is empty rather than null.
            Assert.Empty(r.Get_Deal_4_GameList(cash, 0));
            Assert.Equal("G1010", ids(r.Get_Deal_6_GameList(cash, 0)));
            Assert.Equal("G1001,G1002,G1003,G1004", ids(r.Get_PointsRummy_13Cards_GameList(cash)));
            Assert.Equal("Pool 201", r.GetGameWithID(r.responsePacket, "G1008").gameTitle);
            // An unknown id gives null rather than throwing.
            Assert.Null(r.GetGameWithID(r.responsePacket, "G9999"));
        }
    }
}
