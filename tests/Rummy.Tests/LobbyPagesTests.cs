// Lobby: tournaments, promo banners, account web pages, connection (issue "Mobile lobby": J22-J43).
using System.Linq;
using Xunit;

namespace Rummy.Tests
{
    public class LobbyPagesTests
    {
        /// <summary>
        /// Requests carry this as USER_ID and page URLs carry it as access_token, so it has to
        /// match the login answer in the sample server data.
        /// </summary>
        const string Token = "7f89cf0383ee2437540381691ac5a247"; // LOGIN.json's access_token
        const string Tab = "Dashboard_Mobile/gameSelectionContainerObj/toggleTournament";
        const string Header = "Dashboard_Mobile/tournamentsContainerObj/tournamentListHeaderObj";
        /// <summary>
        /// Many cells share the name TOURNAMENT_CELL(Clone), so callers add "#row" (see Cell) to
        /// pick one; rows count from 0 in list order.
        /// </summary>
        const string Cells = "Dashboard_Mobile/tournamentsContainerObj/tournamentListVCObj/tableView/TOURNAMENT_CELL(Clone)";
        /// <summary>
        /// Lives under KpServerManager rather than the lobby, so the signal panel is found whether
        /// the lobby or the table is showing.
        /// </summary>
        const string Signal = "KpServerManager/canvas/NetworkSignalContainer";

        /// <summary>
        /// Cell(3) gives Cells + "#3", the fourth row, which is T498 in the sample list.
        /// </summary>
        static string Cell(int row) => Cells + "#" + row;

        /// <summary>
        /// The expected URL must match the client's text exactly, query order included, because
        /// tests check it with Contains. The lat and long values are those of Located, so a test
        /// that compares against Page must start its Game with Located.
        /// </summary>
        static string Page(string page) =>
            "https://cardclub.example/mobile_app/" + page + "?access_token=" + Token + "&source=unity_mobile_app&version_code=1.0&lat=12.97&long=77.59";

        // the device's location (the pages get it; without it they would get whatever an earlier run left)
        static readonly string[] Located = { "--location=on", "--latitude=12.97", "--longitude=77.59" };

        /// <summary>
        /// Login already waits past the splash. The tournament tab's click is followed by "wait 1",
        /// which gives the category request and the list request time to be sent and answered
        /// before the caller inspects the list.
        /// </summary>
        static Game Tournaments(Game g)
        {
            // This dismissal is needed because the alert would otherwise cover the tab click.
            g.Login().Do("click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "click " + Tab, "wait 1"); // past the location alert
            return g;
        }

        /// <summary>
        /// Returns one subtype per TOURNAMENT_DATA request, in the order sent, so callers can check
        /// that the category request came before every list request.
        /// </summary>
        static string[] Subtypes(Game g) =>
            g.Sent("TOURNAMENT_DATA").Select(p => p.GetUtfString("TOURNAMENT_DATA_EVENT_SUBTYPE")).ToArray();

        /// <summary>
        /// Other table events, such as TAKE_SEAT from Play Now, are filtered out, so only seat
        /// restorations count.
        /// </summary>
        static Sfs2X.Entities.Data.ISFSObject[] Rejoins(Game g) =>
            g.Sent("GAME_TABLE_EVENT").Where(p => p.GetUtfString("TABLE_EVENT_TYPE") == "EXISTING_PLAYER_REJOIN_TABLE").ToArray();

        // the sample list: T501 Join Now, T502 Unjoin Now, T503 Coming Soon, T498 Running and joined, T504 Waitlist, T499 Completed
        static Game AtTable(Game g)
        {
            // Row 3's button reads "Take seat". The "wait 3" lets the gameplay panel load and the
            // rejoin request go out.
            Tournaments(g).Do("click " + Cell(3) + "/BtnAction", "wait 3");
            return g;
        }

        // J22
        [Fact]
        public void TournamentCategoriesAndList()
        {
            using (var g = Tournaments(new Game()))
            {
                // The tab first asks for the categories and then for the list of the selected one.
                Assert.Equal("TOURNAMENT_TYPE", Subtypes(g).First());
                Assert.All(Subtypes(g).Skip(1), s => Assert.Equal("TOURNAMENT_LIST", s));
                // The first category, id "1", starts selected, which the header's [on] for
                // Freeroll shows next.
                Assert.Equal("1", g.Sent("TOURNAMENT_DATA").Last().GetUtfString("TOURNAMENT_CATEGORY_ID"));
                var header = g.Show(Header);
                // The \r characters are removed so the check works on either line ending; the
                // expected text spans the cell's line and its indented child Text.
                Assert.Contains("itemCell(Clone) [on]\n      Text \"Freeroll\"", header.Replace("\r", ""));
                Assert.Contains("Text \"Cash\"", header);
                Assert.Contains("Text \"Special\"", header);
                var first = g.Show(Cell(0));
                Assert.Contains("tvHeader \"Daily Freeroll 500\"", first);
                Assert.Contains("StartDate \"T. Start : 2026-12-10 08:00 PM\"", first);
                Assert.Contains("tvRegStartTime \"Reg. Start : 2026-12-10 08:00 AM\"", first);
                Assert.Contains("EntryFee \"Entry : Free\"", first);
                Assert.Contains("RegisteredPlayers \"Seats : 37/120\"", first);
                Assert.Contains("PrizeAmount \"Rs 500\"", first);
                Assert.Contains("EntryFee \"Entry : RS 100\"", g.Show(Cell(1)));
                // Reads all six action buttons in list order, one label per status of the sample
                // list.
                var labels = Enumerable.Range(0, 6).Select(i => g.Show(Cell(i) + "/BtnAction")).ToArray();
                Assert.Contains("[button]\n  Text \"Join Now\"", labels[0].Replace("\r", ""));
                Assert.Contains("Text \"Unjoin Now\"", labels[1]);
                Assert.Contains("[button disabled]\n  Text \"Coming Soon\"", labels[2].Replace("\r", ""));
                Assert.Contains("[button]\n  Text \"Take seat\"", labels[3].Replace("\r", ""));
                Assert.Contains("Text \"Waitlist\"", labels[4]);
                Assert.Contains("[button disabled]\n  Text \"Completed\"", labels[5].Replace("\r", ""));

                // "#1" is the second category cell. Picking it sends a list request for category
                // "2" and turns the first cell off.
                g.Do("click " + Header + "/parentView/itemCell(Clone)#1", "wait 1");
                Assert.Equal("2", g.Sent("TOURNAMENT_DATA").Last().GetUtfString("TOURNAMENT_CATEGORY_ID"));
                Assert.Contains("[off]", g.Show(Header + "/parentView/itemCell(Clone)#0"));
            }
        }

        // J22: the server's status push refetches the list shown
        [Fact]
        public void TournamentStatusChangeRefetchesTheList()
        {
            using (var g = Tournaments(new Game()))
            {
                var before = g.Sent("TOURNAMENT_DATA").Count;
                // "push" delivers a server-initiated packet without a request. The count check
                // then proves it caused exactly one refetch.
                g.Do("push TOURNAMENT_DATA TOURNAMENT_DATA.TOURNAMENT_STATUS_CHANGED.json", "wait 1");
                Assert.Equal(before + 1, g.Sent("TOURNAMENT_DATA").Count);
                // The refetch is a list request only; the categories are not asked for again.
                Assert.Equal("TOURNAMENT_LIST", Subtypes(g).Last());
                Assert.Contains("Daily Freeroll 500", g.Show(Cell(0)));
            }
        }

        // J22's other status labels; a list refused shows the server's message
        [Fact]
        public void TournamentStatusLabelsAndListError()
        {
            using (var g = new Game())
            {
                // Set before Tournaments runs, so the first list fetch is answered by the statuses
                // file under data/ instead of the sample list.
                g.Packet("TOURNAMENT_DATA.TOURNAMENT_LIST.json", "lobby-tournament-statuses.json");
                Tournaments(g);
                Assert.Contains("[button disabled]\n  Text \"Take seat\"", g.Show(Cell(0) + "/BtnAction").Replace("\r", ""));
                Assert.Contains("tvMessage \"Registration has been closed\"", g.Show(Cell(0)));
                Assert.Contains("[button disabled]\n  Text \"Running\"", g.Show(Cell(1) + "/BtnAction").Replace("\r", ""));
                Assert.Contains("[button disabled]\n  Text \"Rejected\"", g.Show(Cell(2) + "/BtnAction").Replace("\r", ""));

                // Replacing the packet mid-test affects only later requests. Picking the third
                // category (#2) makes one, and its error message appears in that Do's printed
                // output.
                g.Packet("TOURNAMENT_DATA.TOURNAMENT_LIST.json", "{\"errorCode\":\"1\",\"message\":\"Tournaments are not available\"}");
                Assert.Contains("[alert] Tournaments are not available", g.Do("click " + Header + "/parentView/itemCell(Clone)#2", "wait 1"));
            }
        }

        // J23: join, unjoin and waitlist send their request; the server's message, then the list again
        [Fact]
        public void JoinUnjoinAndWaitlist()
        {
            using (var g = Tournaments(new Game()))
            {
                // The alert is printed by the click itself, with no wait, so the join's answer is
                // handled synchronously in the host.
                Assert.Contains("[alert] Your tournament registration has been updated.", g.Do("click " + Cell(0) + "/BtnAction"));
                var join = g.Sent("JOIN_UN_JOIN_TOURNAMENT").Single();
                Assert.Equal("JOIN", join.GetUtfString("TOURNAMENT_DATA_EVENT_SUBTYPE"));
                Assert.Equal("T501", join.GetUtfString("TOURNAMENT_ID"));
                Assert.Equal(Token, join.GetUtfString("USER_ID"));
                var lists = g.Sent("TOURNAMENT_DATA").Count;
                g.Do("click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "wait 1");
                // The list is fetched again only after the alert's OK plus a wait, not when the
                // answer arrives.
                Assert.Equal(lists + 1, g.Sent("TOURNAMENT_DATA").Count);

                // Row 1 (T502) unjoins and row 4 (T504) is the waitlist. Each alert is dismissed
                // before the next click.
                g.Do("click " + Cell(1) + "/BtnAction", "click Dashboard_Mobile/Panel-alert(Clone)/BtnOk",
                     "click " + Cell(4) + "/BtnAction", "click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "wait 1");
                // Skip(1) drops the JOIN of row 0, which was checked above. The waitlist row sends
                // the same JOIN subtype as a plain join.
                var sent = g.Sent("JOIN_UN_JOIN_TOURNAMENT").Skip(1)
                    .Select(p => p.GetUtfString("TOURNAMENT_DATA_EVENT_SUBTYPE") + " " + p.GetUtfString("TOURNAMENT_ID"));
                Assert.Equal(new[] { "UN_JOIN T502", "JOIN T504" }, sent);
            }
        }

        // J23: a refusal shows the server's message and the list is not fetched again
        [Fact]
        public void JoinRefused()
        {
            using (var g = Tournaments(new Game()))
            {
                // A refusal is written with errorCode 3 and success "false"; the client shows the
                // message and treats it as a failure.
                g.Packet("JOIN_UN_JOIN_TOURNAMENT.json", "{\"errorCode\":\"3\",\"success\":\"false\",\"message\":\"Not enough cash balance\"}");
                Assert.Contains("[alert] Not enough cash balance", g.Do("click " + Cell(0) + "/BtnAction"));
                var lists = g.Sent("TOURNAMENT_DATA").Count;
                g.Do("click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "wait 1");
                // The count stays the same, whereas a successful join adds one list request.
                Assert.Equal(lists, g.Sent("TOURNAMENT_DATA").Count);
            }
        }

        // J24
        [Fact]
        public void TakeSeatInARunningTournament()
        {
            using (var g = AtTable(new Game()))
            {
                // Single proves that taking a seat sends exactly one rejoin event, with the
                // tournament id as TABLE_ID, rather than a TAKE_SEAT.
                var rejoin = Rejoins(g).Single();
                Assert.Equal("T498", rejoin.GetUtfString("TABLE_ID"));
                Assert.Equal("Tournament", rejoin.GetUtfString("GAME_TYPE"));
                // activeInHierarchy checks that the table is visible, not merely created.
                Assert.True(g.Find("Dashboard_Mobile/GamePlayContainer/Panel-gameplay(Clone)").activeInHierarchy);
            }
        }

        // J25
        [Fact]
        public void TournamentDetailsPage()
        {
            using (var g = Tournaments(new Game(Located)))
            {
                g.Do("click " + Cell(1) + "/BtnDetails", "wait 1");
                // The details page adds the row's tournament id (T502 for row 1) after the usual
                // query.
                Assert.Contains("{web " + Page("tournament_details") + "&cloned_tournaments_id=T502}", g.Show("Dashboard_Mobile/WebContainer"));
            }
        }

        // J26: the Promotions banners only, advancing every 5 s and back to the first
        [Fact]
        public void PromoBannersAdvance()
        {
            using (var g = new Game())
            {
                g.Login();
                var banner = g.Show("Dashboard_Mobile/SlideBanner");
                // Only three banner items are built, which is the count the Promotions banners
                // give here.
                Assert.Equal(3, banner.Split('\n').Count(l => l.Contains("SlideBannerItemObj(Clone)")));
                Assert.Contains("horizontalScrollSnapObj [page 1]", banner);
                // Each "wait 5" moves the scroll snap one page. After page 3 it wraps back to page
                // 1.
                Assert.Contains("[page 2]", g.Do("wait 5", "show Dashboard_Mobile/SlideBanner/horizontalScrollSnapObj"));
                Assert.Contains("[page 3]", g.Do("wait 5", "show Dashboard_Mobile/SlideBanner/horizontalScrollSnapObj"));
                Assert.Contains("[page 1]", g.Do("wait 5", "show Dashboard_Mobile/SlideBanner/horizontalScrollSnapObj"));
                // When banners arrive, they are fetched once and not polled.
                Assert.Single(g.Sent("DASHBOARD_PROMO_BANNERS_LIST"));
            }
        }

        // J26: none to show: nothing shown, asked again every 5 s
        [Fact]
        public void NoPromoBannersAskedAgain()
        {
            using (var g = new Game())
            {
                // An empty answer with errorCode 1 leaves nothing to show.
                g.Packet("DASHBOARD_PROMO_BANNERS_LIST.json", "{\"errorCode\":\"1\",\"message\":\"none\",\"responsePacket\":[]}");
                g.Login().Do("wait 5.5");
                Assert.DoesNotContain("SlideBannerItemObj(Clone)", g.Show("Dashboard_Mobile/SlideBanner"));
                // "wait 5.5" passes one 5 s retry, so the count is 2: the login's request plus one
                // retry.
                Assert.Equal(2, g.Sent("DASHBOARD_PROMO_BANNERS_LIST").Count);
            }
        }

        // J27-J35: the header's and footer's buttons open their page with the player's token
        [Fact]
        public void HeaderAndFooterPagesOpenWithTheToken()
        {
            using (var g = new Game(Located))
            {
                g.Login();
                // Each entry is "path page", split on the space below. Two buttons open deposit,
                // and the footer's btnLobby opens contact_us, as the client wires them.
                var pages = new[]
                {
                    "dashboardHeaderObj/btnProfile account", "dashboardHeaderObj/btnAddCash deposit", "dashboardHeaderObj/btnAddBonus deposit",
                    "dashboardHeaderObj/btnWithdraw withdraw", "dashboardHeaderObj/btnRPS rps", "dashboardHeaderObj/btnLevel level_info",
                    "dashboardFooterObj/btnNotification notification", "dashboardFooterObj/btnAddCash deposit",
                    "dashboardFooterObj/btnLobby contact_us", "dashboardFooterObj/btnInviteFriend bring_a_friend",
                };
                foreach (var p in pages.Select(s => s.Split(' ')))
                {
                    // "wait 0.2" gives the web container time to load the page before it is shown.
                    g.Do("click Dashboard_Mobile/" + p[0], "wait 0.2");
                    Assert.Contains("webView {web " + Page(p[1]) + "}", g.Show("Dashboard_Mobile/WebContainer"));
                }
            }
        }

        // J27-J38: the side menu's page items open their page with the player's token
        [Fact]
        public void MenuPagesOpenWithTheToken()
        {
            using (var g = new Game(Located))
            {
                g.Login();
                // Each entry is "menu row and page". Row 5 (Joined Games) and row 9 (Logout) open
                // no web page and are left out.
                var pages = new[] { "0 account", "1 transactions", "2 deposit", "3 withdraw", "4 preferences", "6 bring_a_friend", "7 promotions", "8 help" };
                foreach (var p in pages.Select(s => s.Split(' ')))
                {
                    g.Do("click Dashboard_Mobile/dashboardFooterObj/btnMenu",
                         "click Dashboard_Mobile/menuContainerObj/tableView/MenuCell(Clone)#" + p[0] + "/btnAction", "wait 0.2");
                    Assert.Contains("webView {web " + Page(p[1]) + "}", g.Show("Dashboard_Mobile/WebContainer"));
                    // Trim drops the trailing newline of the show output. The menu closes itself
                    // after an item opens its page.
                    Assert.Equal("menuContainerObj (inactive)", g.Show("Dashboard_Mobile/menuContainerObj").Trim());
                }
            }
        }

        // J40: shown at a table; the signal follows the lag; the reconnect button reconnects and logs in again, locked 8 s
        [Fact]
        public void NetworkSignalAndReconnectButton()
        {
            using (var g = new Game())
            {
                g.Login();
                // The signal panel stays hidden in the lobby and appears only once a table is
                // open.
                Assert.Equal("NetworkSignalContainer (inactive)", g.Show(Signal).Trim());
                AtTable(g);
                // Each "wait 2.1" gives the signal time to reflect the new lag. Lags of 50, 120,
                // 200 and 400 ms show 3, 2, 1 and 0 bars.
                Assert.Contains("ImgSignal <signal-3>", g.Do("lag 50", "wait 2.1", "show " + Signal));
                Assert.Contains("ImgSignal <signal-2>", g.Do("lag 120", "wait 2.1", "show " + Signal));
                Assert.Contains("ImgSignal <signal-1>", g.Do("lag 200", "wait 2.1", "show " + Signal));
                var slow = g.Do("lag 400", "wait 2.1", "show " + Signal);
                Assert.Contains("ImgSignal <signal-0>", slow);
                // Even at 400 ms the connection itself is still reported as up.
                Assert.Contains("ImgGameServerConnection <server-on>", slow);

                g.Do("click " + Signal + "/btnReconnect", "wait 1");
                // The reconnect logs in again, making the second LOGIN, and that LOGIN carries the
                // saved token.
                Assert.Equal(2, g.Sent("LOGIN").Count);
                Assert.Equal(Token, g.Sent("LOGIN").Last().GetUtfString("USER_ID"));
                Assert.Contains("btnReconnect [button disabled]", g.Show(Signal));
                // The button is disabled after "wait 1", and after a further 7.5 s (8.5 s in all)
                // it is enabled again, past its 8 s lock.
                Assert.Contains("btnReconnect [button]", g.Do("wait 7.5", "show " + Signal));
            }
        }

        // J41: the connection lost, the client reconnects, logs in again and restores the open table still listed
        [Fact]
        public void LostConnectionRestoresTheTable()
        {
            using (var g = new Game())
            {
                // Makes the joined list include the open tournament table, so the reconnect can
                // restore it.
                g.Packet("GET_JOIN_GAME_LIST.json", "lobby-joined-tournament.json");
                // "kick idle" drops the connection from the server side.
                AtTable(g).Do("kick idle", "wait 1");
                Assert.Equal(2, g.Sent("LOGIN").Count);
                // Taking the seat fetched no joined list, so the single request comes from the
                // reconnect.
                Assert.Single(g.Sent("GET_JOIN_GAME_LIST"));
                // Two rejoins to T498: the first is from taking the seat, the second is from the
                // restore after reconnecting.
                Assert.Equal(new[] { "T498", "T498" }, Rejoins(g).Select(p => p.GetUtfString("TABLE_ID")));
                Assert.DoesNotContain("removed from the Game", g.Output);
                Assert.True(g.Find("Dashboard_Mobile/GamePlayContainer/Panel-gameplay(Clone)").activeInHierarchy);
            }
        }

        // J41: a table no longer listed is closed with "You have been removed from the Game"; with no ping answered for
        // 10 s the client reconnects too (signal and server icons off meanwhile)
        [Fact]
        public void LostConnectionRemovedOrNoPing()
        {
            using (var g = AtTable(new Game()))
            {
                // The default joined list does not hold T498, so after the reconnect the table is
                // closed with this alert.
                Assert.Contains("[alert] You have been removed from the Game", g.Do("kick idle", "wait 1"));
                // The alert sits inside the gameplay panel's popup container. Dismissing it
                // removes the panel.
                g.Do("click Dashboard_Mobile/GamePlayContainer/Panel-gameplay(Clone)/Canvas_For_PopupContainerObj/Panel-alert(Clone)/BtnOk");
                Assert.Null(g.Find("Dashboard_Mobile/GamePlayContainer/Panel-gameplay(Clone)"));
            }
            using (var g = AtTable(new Game()))
            {
                // With LOGIN unanswered, the reconnect cannot complete.
                g.NoAnswer("LOGIN.json").Do("kick idle", "wait 10.2");
                var off = g.Show(Signal);
                Assert.Contains("ImgSignal <signal-0>", off);
                Assert.Contains("ImgGameServerConnection <server-off>", off);
                // Three LOGINs are counted: the first login, the one sent after the kick, and one
                // more after 10 s with no ping answered.
                Assert.Equal(3, g.Sent("LOGIN").Count);
            }
        }

        // J42: logged in elsewhere: the alert, then the login screen; the saved login is gone
        [Fact]
        public void KickedToTheLoginScreen()
        {
            using (var first = new Game())
            {
                first.Login();
                // A plain "kick" (no "idle") is the logged-in-elsewhere case.
                Assert.Contains("[alert] You already playing this game from another screen/device.", first.Do("kick", "wait 0.5"));
                // This alert belongs to KpServerManager, not the lobby, so it outlives the lobby
                // that the OK destroys.
                Assert.Contains("[scene] LoginSignUp", first.Do("click KpServerManager/canvas/Panel-alert(Clone)/BtnOk", "wait 0.5"));
                Assert.Null(first.Find("Dashboard_Mobile"));
                // Reuses first's prefs to simulate a second start on the same device. This Game
                // does not own that folder, so first's Dispose deletes it. Its constructor also
                // resets the shared static state, so first is not used after this point.
                using (var g = new Game(first.Prefs, new string[0]))
                {
                    g.Do("wait 3.2");
                    // "wait 3.2" passes the splash. With the saved login cleared, no automatic
                    // LOGIN is sent.
                    Assert.Empty(g.Sent("LOGIN"));
                    Assert.Contains("[scene] LoginSignUp", g.Output);
                }
            }
        }

        // J43: a newer version than the build's: the update alert, Update opens the store; the same version: nothing
        [Fact]
        public void AppVersionCheck()
        {
            using (var g = new Game())
            {
                g.Login();
                // One version check follows the login. The sample answer matches the build, so no
                // alert appears.
                Assert.Single(g.Sent("APP_VERSION_INFO"));
                Assert.Null(g.Find("KpServerManager/canvas/Panel-alert(Clone)"));
            }
            using (var g = new Game())
            {
                // Version 1.0.1 is newer than the build, and is_force "0" makes the update
                // optional.
                g.Packet("APP_VERSION_INFO.json", "{\"errorCode\":\"0\",\"responsePacket\":{\"version_android\":\"1.0.1\",\"description\":\"Faster tables.\",\"is_force\":\"0\"}}");
                Assert.Contains("[alert] Faster tables.", g.Login().Output);
                Assert.Contains("Text \"Update\"", g.Show("KpServerManager/canvas/Panel-alert(Clone)/BtnOk"));
                // Update opens the store link printed as [url] and closes the alert.
                Assert.Contains("[url] https://game-server.example/app.apk", g.Do("click KpServerManager/canvas/Panel-alert(Clone)/BtnOk"));
                Assert.Null(g.Find("KpServerManager/canvas/Panel-alert(Clone)"));
            }
        }

        // J43's rules: a forced update comes back after the store; desktop builds don't ask
        [Fact]
        public void AppVersionForcedAndDesktop()
        {
            using (var g = new Game())
            {
                // With an empty description the client falls back to its own message. is_force "1"
                // removes the cancel button.
                g.Packet("APP_VERSION_INFO.json", "{\"errorCode\":\"0\",\"responsePacket\":{\"version_android\":\"2.0\",\"description\":\"\",\"is_force\":\"1\"}}");
                Assert.Contains("[alert] A new version of the app is available.", g.Login().Output);
                Assert.DoesNotContain("BtnCancel", g.Show("KpServerManager/canvas/Panel-alert(Clone)"));
                g.Do("click KpServerManager/canvas/Panel-alert(Clone)/BtnOk");
                // After Update the forced alert is shown again, so the player cannot go past it.
                Assert.True(g.Find("KpServerManager/canvas/Panel-alert(Clone)").activeInHierarchy);
            }
            using (var g = new Game("--platform=WindowsPlayer"))
            {
                g.Login();
                // On a desktop platform the version request is never sent.
                Assert.Empty(g.Sent("APP_VERSION_INFO"));
            }
        }
    }
}
