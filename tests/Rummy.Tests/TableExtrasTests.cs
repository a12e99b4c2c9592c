// The table's extras (issue "Game table extras": J60-J73): drawer, refresh/switch, game info, report a problem, last deal,
// score boards, chat, gifts, profile, auto-play prompt, split and rejoin offers, others' events, tournament tables.
// The table: Practice tab, Play Now, Join (JOIN_TABLE), TAKE_SEAT answered by data/extras-seated.json (me and Ravi waiting);
// a running game is data/extras-playing.json (a rejoin replay: Ravi's turn, my 13 cards), changed per event.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine.UI;
using Xunit;

namespace Rummy.Tests
{
    /// <summary>
    /// Each test builds a Game, drives it by clicks, types and waits, and then checks three things:
    /// the text dumps from Show, the output of Do (where alerts appear as "[alert] ..." and info
    /// messages as "[info] ..."), and the packets the client sent, read back with Sent.
    /// </summary>
    public class TableExtrasTests
    {
        /// <summary>
        /// Player id of the logged-in user, compared with the SENDER_ID, USER_ID and RECEIVER_ID
        /// fields of sent packets.
        /// </summary>
        const string Me = "7f3c9a2e5b1d4c8f9e0a6b2d1c3e5f70";
        /// <summary>
        /// Player id of the other seated player, expected as RECEIVER_ID when a chat is addressed
        /// to him from his profile.
        /// </summary>
        const string Ravi = "b2c4d6e8f0a1b3c5d7e9f1a2b3c4d5e6";
        /// <summary>
        /// Scene path of the gameplay panel; every other path below is built on it, so renaming
        /// that object breaks all of them.
        /// </summary>
        const string Table = "Dashboard_Mobile/GamePlayContainer/Panel-gameplay(Clone)";
        const string Popups = Table + "/Canvas_For_PopupContainerObj";
        const string Drawer = Popups + "/Panel-gameplay-navigation(Clone)";
        const string Alert = Popups + "/Panel-alert(Clone)";
        /// <summary>
        /// The tests read Player0 for the user's own seat and Player3 for Ravi's, while packet
        /// changes address Ravi through chair index 1, so the view index and the chair index
        /// differ.
        /// </summary>
        const string MySeat = Table + "/PlayerContainerObj/Player0";
        const string RaviSeat = Table + "/PlayerContainerObj/Player3";

        /// Logged in, at the Practice table T5001 (Points, or the game type of that lobby toggle) with Ravi, both waiting for the game.
        static Game Seated(string gameType = "togglePoint")
        {
            // A fresh Game per test, so packets registered and sent in one test never reach
            // another.
            var g = new Game();
            // Registered before Login so that the TAKE_SEAT request the lobby sends later is
            // already answered by the seated-table data.
            g.Packet("GAME_TABLE_EVENT.TAKE_SEAT.json", "extras-seated.json");
            g.Login();
            // Dismisses the alert shown after login, picks the Practice tab and the given
            // game-type toggle, presses Play Now, confirms the alert, and waits 3 s for the seat
            // to be taken.
            g.Do("click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "click Dashboard_Mobile/gameSelectionContainerObj/togglePractice",
                 "wait 1", "click Dashboard_Mobile/gameSelectionContainerObj/" + gameType, "wait 1",
                 "click Dashboard_Mobile/gameListContainerObj/sliderGameList/btnPlayNow",
                 "click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "wait 3");
            return g;
        }

        /// A server packet built from a data file, changed by change.
        static string Changed(string dataFile, Action<JObject> change)
        {
            // Reads from a data folder beside the test binaries, so the data files must be copied
            // to the output directory; each call parses the file again, so one test's change never
            // reaches another.
            var j = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", dataFile)));
            // The change edits the parsed object in place before it is serialised back to JSON
            // text.
            change(j);
            return j.ToString();
        }

        /// The running game (data/extras-playing.json) as table event type, changed by change.
        static string Event(string type, Action<JObject> change = null)
        {
            return Changed("extras-playing.json", j =>
            {
                // eventType is set before change runs, so a change may still override it.
                j["eventType"] = type;
                change?.Invoke(j);
            });
        }

        /// <summary>
        /// Indexes straight down to the player object, with no checks; a packet missing any level
        /// of that chain fails here instead of producing a packet.
        /// </summary>
        static JToken Chair(JObject j, int i) => j["responsePacket"]["tableChairList"]["chairs"][i]["player"];

        /// The server pushes cmd with this packet (a JSON text, or the name of a file under data/).
        static string Push(Game g, string cmd, string json)
        {
            // Every push writes to the same packet name, so each push replaces the previous one;
            // this works because Do fires the push at once.
            g.Packet("extras-push.json", json);
            // Returns whatever output Do collects, which is how callers see the alert or info text
            // the push produced.
            return g.Do("push " + cmd + " extras-push.json");
        }

        /// <summary>
        /// Throws if the object is missing or has no Text component, so a missing label fails the
        /// test loudly instead of comparing an empty string.
        /// </summary>
        static string Text(Game g, string path) => g.Find(path).GetComponent<Text>().text;

        /// <summary>
        /// The output of all three steps is returned together, so an alert raised by the drawer
        /// button shows up in the returned string.
        /// </summary>
        static string OpenDrawer(Game g, string button) =>
            g.Do("click " + Table + "/BtnOpenLeftDrawer", "click " + Drawer + "/" + button, "wait 1");

        // ---- one test per job ------------------------------------------------------------------------

        [Fact]
        public void J60_TheDrawerOpensAndCloses()
        {
            using (var g = Seated())
            {
                g.Do("click " + Table + "/BtnOpenLeftDrawer");
                // Show returns a text dump of the subtree: object names, [button] markers and
                // quoted label texts.
                var drawer = g.Show(Drawer);
                Assert.Contains("btnScoreBoard [button]", drawer);
                Assert.Contains("tvRefreshTable \"Switch Game Table\"", drawer); // I am not playing yet
                g.Do("click " + Drawer + "/BtnCloseLeftDrawer");
                // A closed drawer is destroyed, not just hidden, so Find returns null.
                Assert.Null(g.Find(Drawer));
            }
        }

        [Fact]
        public void J61_SwitchingTakesASeatAtTheNewTable()
        {
            using (var g = Seated())
            {
                // The switch confirmation is only a prompt; nothing is sent until OK is pressed.
                Assert.Contains("[alert] Are you sure you want to switch this table?", OpenDrawer(g, "btnRefresh"));
                // Both answers are registered after the prompt is shown and before OK is pressed,
                // so the switch reply names T5002 and the next TAKE_SEAT reply is the seated data
                // moved to T5002.
                g.Packet("SWITCH_TABLE.json", "{\"errorCode\":\"0\",\"responsePacket\":{\"newTableId\":\"T5002\"}}");
                g.Packet("GAME_TABLE_EVENT.TAKE_SEAT.json", Changed("extras-seated.json", j => j["responsePacket"]["tableId"] = "T5002"));
                g.Do("click " + Alert + "/BtnOk", "wait 1");
                // The switch request carries the table being left, T5001, not the new one.
                Assert.Equal("T5001", g.Sent("SWITCH_TABLE").Single().GetUtfString("TABLE_ID"));
                // The last table event must be a new TAKE_SEAT for T5002, sent after the switch
                // succeeded.
                var seat = g.Sent("GAME_TABLE_EVENT").Last();
                Assert.Equal("TAKE_SEAT", seat.GetUtfString("TABLE_EVENT_TYPE"));
                Assert.Equal("T5002", seat.GetUtfString("TABLE_ID"));
                // The seat labels are redrawn from the new table's TAKE_SEAT reply.
                Assert.Equal("Ravi", Text(g, RaviSeat + "/tvUserName"));
                g.Do("click " + Table + "/BtnUserDiscardedCards"); // the new table's buttons act once
                // Single with a predicate fails if GET_OPEN_CARDS was sent zero times or more than
                // once.
                Assert.Single(g.Sent("GAME_TABLE_EVENT"), p => p.GetUtfString("TABLE_EVENT_TYPE") == "GET_OPEN_CARDS");
            }
        }

        [Fact]
        public void J62_TheGameInfoPanelShowsTheGame()
        {
            using (var g = Seated())
            {
                OpenDrawer(g, "btnInfo");
                // The expected values come from the seated Points table; the pool and deals
                // variants are checked in TheGameInfo_NamesPoolAndDealsGames.
                var info = g.Show(Popups + "/Panel-game-info(Clone)");
                Assert.Contains("TxtGameType \"Practice\"", info);
                Assert.Contains("TxtGameVariant \"13 Cards - Points Rummy\"", info);
                Assert.Contains("TxtTblId \"T5001\"", info);
                Assert.Contains("TxtEntryFee \"₹ 160\"", info);
                Assert.Contains("TxtDropMid \"40\"", info);
                Assert.Contains("TxtPointValueTitle \"Point Value\"", info);
                Assert.Contains("TxtPointValue \"2\"", info);
                // OK destroys the info panel rather than hiding it.
                g.Do("click " + Popups + "/Panel-game-info(Clone)/BtnOk");
                Assert.Null(g.Find(Popups + "/Panel-game-info(Clone)"));
            }
        }

        [Fact]
        public void J63_AProblemIsReported()
        {
            using (var g = Seated())
            {
                OpenDrawer(g, "btnReport");
                const string Panel = Popups + "/Panel-report-a-problem(Clone)";
                // The email field is filled in before the user types anything.
                Assert.Contains("IFEmail [input \"player1@example.com\"]", g.Show(Panel));
                // Submitting before an issue type and a comment are given only raises an alert,
                // and no request goes out.
                Assert.Contains("[alert] Please enter valid details", g.Do("click " + Panel + "/BtnSubmit"));
                Assert.Empty(g.Sent("REPORT_A_PROBLEM"));
                // The alert must be dismissed first; then BtnIssueType picks an issue type and a
                // comment is typed into IFComment.
                g.Do("click " + Alert + "/BtnOk", "click " + Panel + "/BtnIssueType", "type " + Panel + "/IFComment Cards did not show");
                Assert.Equal("Game Related", Text(g, Panel + "/TxtIssueType"));
                // On success the panel closes after the thank-you alert, whereas the refusal in
                // Refusals_ShowTheServersMessage keeps it open.
                Assert.Contains("[alert] Thank you, your problem has been reported.", g.Do("click " + Panel + "/BtnSubmit"));
                var sent = g.Sent("REPORT_A_PROBLEM").Single();
                Assert.Equal("Game Related", sent.GetUtfString("ISSUE_TYPE"));
                Assert.Equal("Cards did not show", sent.GetUtfString("COMMENT"));
                Assert.Null(g.Find(Panel));
            }
        }

        [Fact]
        public void J64_TheLastDealShowsInTheResultPanel()
        {
            using (var g = Seated())
            {
                OpenDrawer(g, "btnLastDeal");
                // Opening Last Deal sends exactly one LAST_DEAL request for the current table.
                Assert.Equal("T5001", g.Sent("LAST_DEAL").Single().GetUtfString("TABLE_ID"));
                var result = g.Show(Popups + "/Panel-game-result(Clone)");
                Assert.Contains("TxtResult \"GM7001\"", result);
                Assert.Contains("TxtWaitingTime \"Last deal result is showing\"", result);
                Assert.Contains("BtnCutJoker [button] <HEART_7>", result);
                // Splitting on the row object name gives the text before the first row plus one
                // piece per row, so 3 pieces mean exactly two result rows.
                var rows = result.Split(new[] { "childView(Clone)" }, StringSplitOptions.None);
                Assert.Equal(3, rows.Length); // me first, then the winner
                // rows[1] is the user's row and rows[2] the winner's, which is the order the
                // result panel uses.
                Assert.Contains("TxtUserName \"Player1\"", rows[1]);
                Assert.Contains("TxtWon \"-80\"", rows[1]);
                Assert.Contains("TxtResult \"Winner\"", rows[2]);
                Assert.Contains("imgTrophy", rows[2]);
            }
        }

        [Fact]
        public void J65_ThePointsScoreBoardShowsEachDeal()
        {
            using (var g = Seated())
            {
                OpenDrawer(g, "btnScoreBoard");
                // One SCORE_BOARD request per opening of the board.
                Assert.Single(g.Sent("SCORE_BOARD"));
                var board = g.Show(Popups + "/Panel-points-score-board(Clone)");
                Assert.Contains("TxtTotalScore \"-120\"", board);
                // Carriage returns are stripped so the check matches whichever newline style Show
                // uses; the trailing newline ensures -80 is the whole label text.
                Assert.Contains("TxtUserScore0 \"-80\"\n", board.Replace("\r", ""));
                Assert.Contains("TxtDeal \"2\"", board);
            }
        }

        [Fact]
        public void J66_ChatMessagesAreSentAndShownInTheSendersBubble()
        {
            using (var g = Seated())
            {
                // The wait lets the chat box finish opening before its cells are read.
                g.Do("click " + Table + "/buttonStats/BtnChat", "wait 1");
                Assert.Contains("txtMsg \"Good luck!\"", g.Show(Table + "/chatBox"));
                // Clicking a prepared cell sends its message directly, with no typing.
                g.Do("click " + Table + "/chatBox/tableView/ChatCell(Clone)");
                var sent = g.Sent("CHAT_MSG").Single();
                Assert.Equal("Hi all!", sent.GetUtfString("MESSSAGE"));
                Assert.Equal(Me, sent.GetUtfString("SENDER_ID"));
                // The chat box hides after a send but stays in the scene, so activeSelf is checked
                // instead of Find returning null.
                Assert.False(g.Find(Table + "/chatBox").activeSelf);
                Assert.Equal("Hi all!", Text(g, MySeat + "/TxtBuble/TxtMsg")); // the server's echo
                // After 3 s the bubble hides itself.
                g.Do("wait 3");
                Assert.False(g.Find(MySeat + "/TxtBuble").activeSelf);

                // A chat pushed from another player appears in that player's seat bubble.
                Push(g, "CHAT_MSG", "extras-chat-from-ravi.json");
                Assert.Contains("TxtMsg \"Well played\"", g.Show(RaviSeat + "/TxtBuble"));
            }
        }

        [Fact]
        public void J67_AGiftIsSentAndFliesToTheReceiver()
        {
            using (var g = Seated())
            {
                // The wait lets the gift list fill before its cells are read.
                g.Do("click " + Table + "/buttonStats/BtnGift", "wait 1");
                var box = g.Show(Table + "/giftBox");
                Assert.Contains("txtChips \"25\"", box);
                g.Do("click " + Table + "/giftBox/tableView/GiftCell(Clone)");
                var sent = g.Sent("GIFT_MSG").Single();
                // The first gift cell sends gift id "1" with the user's id as sender.
                Assert.Equal("1", sent.GetUtfString("GIFT_ID"));
                Assert.Equal(Me, sent.GetUtfString("SENDER_ID"));
                // Half a second in, the gift image is still in flight.
                g.Do("wait 0.5");
                var gift = g.Find(Table + "/PlayerContainerObj/GiftImage0");
                Assert.True(gift.activeSelf); // on its way from my seat to Ravi's
                Assert.InRange(gift.transform.position.y, -250f, 250f);
                // After 5 s more the flight has ended: the image is hidden and the receiver's seat
                // shows the gift badge.
                g.Do("wait 5");
                Assert.False(gift.activeSelf);
                Assert.Equal("gift_icon", g.Find(RaviSeat + "/giftBadge").GetComponent<Image>().sprite.name);
            }
        }

        [Fact]
        public void J68_APlayersProfileHidesTheirDetails()
        {
            using (var g = Seated())
            {
                // The rejoin event replays a running game; the profile only opens while a game
                // runs (see TheProfile_OpensOnlyWhileAGameRuns), so without it the click below
                // would do nothing.
                Push(g, "GAME_TABLE_EVENT", Event("EXISTING_PLAYER_REJOIN_TABLE"));
                g.Do("wait 2", "click " + RaviSeat + "/BtnViewProfile");
                var profile = g.Show(Table + "/userProfileView");
                Assert.Contains("TxtUserName \"Ravi\"", profile);
                // Another player's email is masked with asterisks.
                Assert.Contains("TxtEmail \"***\"", profile);
                Assert.Contains("TxtPracticeChips \"***\"", profile); // Ravi hides his chips
                Assert.Contains("TxtHandsWon \"Hands won : 100/200\"", profile);
                // Send Message on a profile opens the chat box addressed to that player.
                g.Do("click " + Table + "/userProfileView/BtnSendMsg");
                Assert.True(g.Find(Table + "/chatBox").activeSelf);
                g.Do("type " + Table + "/chatBox/IFMsg nice move", "click " + Table + "/chatBox/BtnSend");
                // The typed message goes to Ravi privately, so RECEIVER_ID holds his id.
                Assert.Equal(Ravi, g.Sent("CHAT_MSG").Single().GetUtfString("RECEIVER_ID"));
                g.Do("click " + MySeat + "/BtnViewProfile");
                // The user's own profile shows the email unmasked.
                Assert.Contains("TxtEmail \"player1@example.com\"", g.Show(Table + "/userProfileView"));
            }
        }

        [Fact]
        public void J69_TheAutoPlayPromptTurnsAutoPlayOff()
        {
            using (var g = Seated())
            {
                // The auto-play prompt is driven by chair 0's auto-play flag arriving in an
                // extra-time event.
                var shown = Push(g, "GAME_TABLE_EVENT", Event("PLAYER_EXTRA_TIME", j => Chair(j, 0)["is_In_AutoPlayMode"] = true));
                Assert.Contains("[alert] Please let us know if you are still there. You will be put on auto-play if you do not respond.", shown);
                // While the prompt is open, the user's seat status reads Auto-play.
                Assert.Equal("Auto-play", Text(g, MySeat + "/tvStatus"));
                g.Do("click " + Alert + "/BtnOk", "wait 1");
                // Pressing OK sends TOGGLE_AUTO_PLAY as the last table event, and the status then
                // leaves Auto-play.
                Assert.Equal("TOGGLE_AUTO_PLAY", g.Sent("GAME_TABLE_EVENT").Last().GetUtfString("TABLE_EVENT_TYPE"));
                Assert.Equal("8540", Text(g, MySeat + "/tvStatus"));
                Assert.Null(g.Find(Alert));
            }
        }

        [Fact]
        public void J70_AManualSplitOfferIsAccepted()
        {
            using (var g = Seated())
            {
                Assert.Contains("[alert] Ravi wants to split the prize. Do you accept?",
                    Push(g, "MANUAL_SPLIT", "extras-split-offer.json"));
                // On a split offer the alert's OK button is relabelled Accept; on a refused split
                // it reads Ok, as Refusals_ShowTheServersMessage checks.
                Assert.Contains("BtnOk [button]\n    Text \"Accept\"", g.Show(Alert).Replace("\r", ""));
                g.Do("click " + Alert + "/BtnOk");
                var sent = g.Sent("MANUAL_SPLIT").Single();
                // Accepting sends ACCEPT_FLAG true with the current table id.
                Assert.True(sent.GetBool("ACCEPT_FLAG"));
                Assert.Equal("T5001", sent.GetUtfString("TABLE_ID"));
            }
        }

        [Fact]
        public void J71_ARejoinOfferIsRejected()
        {
            using (var g = Seated())
            {
                Assert.Contains("[alert] You were eliminated. Rejoin for 101 chips?",
                    Push(g, "REJOIN", "extras-rejoin-offer.json"));
                // Cancel declines the rejoin offer: ACCEPT_FLAG false, the user's id, and the
                // alert closed.
                g.Do("click " + Alert + "/BtnCancel");
                var sent = g.Sent("REJOIN").Single();
                Assert.False(sent.GetBool("ACCEPT_FLAG"));
                Assert.Equal(Me, sent.GetUtfString("USER_ID"));
                Assert.Null(g.Find(Alert));
            }
        }

        [Fact]
        public void J72_OtherPlayersTurnsDropsAndDisconnectsShow()
        {
            using (var g = Seated())
            {
                Push(g, "GAME_TABLE_EVENT", Event("EXISTING_PLAYER_REJOIN_TABLE")); // replays Ravi's turn
                g.Do("wait 2");
                // After the replay the user's hand is drawn, here checked through one card.
                Assert.Contains("BtnCard [button] <SPADE_1>", g.Show(Table + "/CardsContainerObj/UserCardsContainerObj"));
                Assert.Equal("23", Text(g, RaviSeat + "/actualTime/Text")); // 30 s, 5 gone, 2 more counted

                // Chair 1 switched to the extra-time turn state drives Ravi's seat animation and
                // extra-time counter.
                Push(g, "GAME_TABLE_EVENT", Event("PLAYER_EXTRA_TIME", j => Chair(j, 1)["turnStateEnum"] = "PLAYER_TURN_EXTRA_TIME"));
                g.Do("wait 2");
                Assert.Equal("TurnTimeoutExtra", g.Find(RaviSeat).GetComponent<UnityEngine.Animator>().StandInState);
                Assert.Equal("8", Text(g, RaviSeat + "/extraTime/Text"));

                // Chair 1 marked disconnected changes Ravi's status label at once.
                Push(g, "GAME_TABLE_EVENT", Event("PLAYER_DISCONNECTED", j => Chair(j, 1)["disconnected"] = true));
                Assert.Equal("Disconnected", Text(g, RaviSeat + "/tvStatus"));

                Assert.Contains("[info] Please wait your cards is shuffling.", Push(g, "GAME_TABLE_EVENT", Event("DECK_RE_SHUFFLE")));

                // A DROP event whose chair status is DROP produces the dropped message, with the
                // name in capitals as shown; the status label changes after the 1 s wait.
                Assert.Contains("[info] RAVI dropped the game",
                    Push(g, "GAME_TABLE_EVENT", Event("DROP", j => Chair(j, 1)["playerStatus"] = "DROP")));
                g.Do("wait 1");
                Assert.Equal("Dropped", Text(g, RaviSeat + "/tvStatus"));

                // The removal text comes from the packet's message field, and OK returns the user
                // to the lobby.
                Assert.Contains("[alert] You have been removed from the table",
                    Push(g, "GAME_TABLE_EVENT", Event("PLAYER_REMOVED", j => j["responsePacket"]["message"] = "You have been removed from the table")));
                g.Do("click " + Alert + "/BtnOk");
                Assert.True(g.Find(Table) == null); // back in the lobby
            }
        }

        [Fact]
        public void J73_ATournamentTableShowsItsProgressAndQualification()
        {
            // A plain Game without Seated, since this test enters through the tournament list
            // instead of the Practice lobby.
            using (var g = new Game())
            {
                g.Packet("TOURNAMENT_DATA.TOURNAMENT_LIST.json", "extras-tournaments.json");
                // The rejoin reply is the tournament-table game with an empty message, answering
                // the request the tournament cell's action button sends.
                g.Packet("GAME_TABLE_EVENT.EXISTING_PLAYER_REJOIN_TABLE.json", Tournament("EXISTING_PLAYER_REJOIN_TABLE", ""));
                g.Login();
                g.Do("click Dashboard_Mobile/Panel-alert(Clone)/BtnOk", "click Dashboard_Mobile/gameSelectionContainerObj/toggleTournament", "wait 1",
                     "click Dashboard_Mobile/tournamentsContainerObj/tournamentListVCObj/tableView/TOURNAMENT_CELL(Clone)/BtnAction", "wait 3");
                // That button must send exactly one table event, for the tournament table T502.
                Assert.Equal("T502", g.Sent("GAME_TABLE_EVENT").Single().GetUtfString("TABLE_ID"));
                Push(g, "TOURNAMENT_PROGRESS_INFO", "extras-progress.json");
                Assert.Equal("Tournament #T502-3", Text(g, Table + "/TxtTableId"));
                Assert.Equal("Round(s) : (1/3)", Text(g, Table + "/TxtRound"));
                Assert.Equal("Rs 10000", Text(g, Table + "/TxtTrophyAmount"));
                // Built from the Tournament helper: roundCounter 2 and actual_deals 6 give
                // Deals(2/6).
                Assert.Equal(" : Deals(2/6)", Text(g, Table + "/TextGameTypeDescription"));

                Assert.Contains("[alert] You qualified for round 2",
                    Push(g, "GAME_TABLE_EVENT", Tournament("TOURNAMENT_PLAYER_QUALIFIED", "You qualified for round 2")));
                // Once the qualification alert is dismissed, the same text is shown again as an
                // info message.
                Assert.Contains("[info] You qualified for round 2", g.Do("click " + Alert + "/BtnOk"));

                Assert.Contains("[alert] The tournament is over",
                    Push(g, "GAME_TABLE_EVENT", Tournament("TOURNAMENT_FINISHED", "The tournament is over")));
                g.Do("click " + Alert + "/BtnOk");
                Assert.True(g.Find(Table) == null); // back in the lobby
            }
        }

        // ---- the rules and branches the jobs rest on ----------------------------------------------------

        [Fact]
        public void Refusals_ShowTheServersMessage()
        {
            using (var g = Seated())
            {
                // errorCode "1" marks a refused request; the client shows its message as an alert.
                g.Packet("SWITCH_TABLE.json", "{\"errorCode\":\"1\",\"message\":\"No other table is free\"}");
                OpenDrawer(g, "btnRefresh");
                Assert.Contains("[alert] No other table is free", g.Do("click " + Alert + "/BtnOk"));
                // Only the TAKE_SEAT sent by Seated is present, so a refused switch takes no new
                // seat.
                Assert.Single(g.Sent("GAME_TABLE_EVENT")); // no new seat taken

                g.Packet("LAST_DEAL.json", "{\"errorCode\":\"1\",\"message\":\"No deal has been played yet\"}");
                // The outputs of dismissing the previous alert and of opening the drawer are
                // joined, so the message is found whichever step produced it.
                Assert.Contains("[alert] No deal has been played yet", g.Do("click " + Alert + "/BtnOk") + OpenDrawer(g, "btnLastDeal"));
                Assert.Null(g.Find(Popups + "/Panel-game-result(Clone)"));

                g.Packet("SCORE_BOARD.json", "{\"errorCode\":\"1\",\"message\":\"No scores yet\"}");
                Assert.Contains("[alert] No scores yet", g.Do("click " + Alert + "/BtnOk") + OpenDrawer(g, "btnScoreBoard"));

                g.Packet("REPORT_A_PROBLEM.json", "{\"errorCode\":\"1\",\"message\":\"Please try again later\"}");
                const string Panel = Popups + "/Panel-report-a-problem(Clone)";
                // The previous refusal's alert is dismissed before the drawer is opened again.
                g.Do("click " + Alert + "/BtnOk");
                OpenDrawer(g, "btnReport");
                g.Do("click " + Panel + "/BtnIssueType", "type " + Panel + "/IFComment slow table");
                Assert.Contains("[alert] Please try again later", g.Do("click " + Panel + "/BtnSubmit"));
                // A refused report leaves the panel open with its inputs, unlike the success path.
                Assert.NotNull(g.Find(Panel)); // kept open to try again

                g.Do("click " + Alert + "/BtnOk");
                // A pushed MANUAL_SPLIT carrying an error only informs: it shows the message with
                // a plain Ok button and sends no answer.
                Assert.Contains("[alert] The split is not allowed now",
                    Push(g, "MANUAL_SPLIT", "{\"errorCode\":\"1\",\"message\":\"The split is not allowed now\"}"));
                Assert.Contains("BtnOk [button]\n    Text \"Ok\"", g.Show(Alert).Replace("\r", ""));
                g.Do("click " + Alert + "/BtnOk");
                Assert.Empty(g.Sent("MANUAL_SPLIT"));
            }
        }

        [Fact]
        public void TheGameInfo_NamesPoolAndDealsGames()
        {
            // Each Game is disposed at the end of its block before the next one is built.
            using (var g = Seated("togglePool"))
            {
                OpenDrawer(g, "btnInfo");
                const string Info = Popups + "/Panel-game-info(Clone)";
                // The variant, the value title and the value come from the pool lobby's seated
                // data, so the title switches from Point Value to Pool Prize.
                Assert.Equal("101 Pool - Pool Rummy", Text(g, Info + "/TxtGameVariant"));
                Assert.Equal("Pool Prize", Text(g, Info + "/TxtPointValueTitle"));
                Assert.Equal("1020", Text(g, Info + "/TxtPointValue"));
            }
            using (var g = Seated("toggleDeal"))
            {
                OpenDrawer(g, "btnInfo");
                Assert.Equal("6 Deals - Deals Rummy", Text(g, Popups + "/Panel-game-info(Clone)/TxtGameVariant"));
            }
        }

        [Fact]
        public void WhilePlaying_TheTableIsRefreshedNotSwitched()
        {
            using (var g = Seated())
            {
                // Pushing the running-game file as it stands makes the user a player in a running
                // game, which changes the drawer's refresh entry.
                Push(g, "GAME_TABLE_EVENT", "extras-playing.json");
                g.Do("click " + Table + "/BtnOpenLeftDrawer");
                Assert.Equal("Refresh Game Table", Text(g, Drawer + "/tvRefreshTable"));
                // While playing, the refresh button only shows an info message and sends no
                // SWITCH_TABLE.
                Assert.Contains("[info] Refreshing table...", g.Do("click " + Drawer + "/btnRefresh"));
                // The info message hides within 1.5 s.
                g.Do("wait 1.5");
                Assert.False(g.Find(Table + "/InfoMsgObj").activeSelf);
                Assert.Empty(g.Sent("SWITCH_TABLE"));
            }
        }

        [Fact]
        public void ThePoolScoreBoard_ShowsNamesTotalsAndEachRound()
        {
            using (var g = Seated())
            {
                // isPointsRummy false routes the board to the pool panel; each scoreList holds the
                // round number first, followed by one score per name in userNameList.
                g.Packet("SCORE_BOARD.json", "{\"errorCode\":\"0\",\"responsePacket\":{\"isPointsRummy\":false,\"userNameList\":[\"Player1\",\"Ravi\"]," +
                                             "\"userTotalScoreList\":[\"45\",\"80\"],\"scoreRows\":[{\"scoreList\":[\"1\",\"20\",\"80\"]},{\"scoreList\":[\"2\",\"25\",\"0\"]}]}}");
                OpenDrawer(g, "btnScoreBoard");
                const string Board = Popups + "/Panel-poolgame-score-board(Clone)";
                // The points board must not open for this answer.
                Assert.Null(g.Find(Popups + "/Panel-points-score-board(Clone)"));
                Assert.Equal("Ravi", Text(g, Board + "/TxtUserName1"));
                Assert.Equal("45", Text(g, Board + "/TxtUserScoreTotal0"));
                var rows = g.Show(Board + "/tableView").Replace("\r", "");
                // For the row ["1","20","80"], TxtUserScore0 gets "20" and TxtUserScore1 gets
                // "80".
                Assert.Contains("TxtUserScore0 \"20\"\n    TxtUserScore1 \"80\"", rows); // the round's number is not a score
                Assert.Contains("TxtDeal \"2\"", rows);
            }
        }

        [Fact]
        public void ChatsAndGifts_ReachThoseTheyAreFor()
        {
            using (var g = Seated())
            {
                // BtnSend with an empty input sends nothing and leaves the chat box open.
                g.Do("click " + Table + "/buttonStats/BtnChat", "click " + Table + "/chatBox/BtnSend");
                Assert.Empty(g.Sent("CHAT_MSG")); // nothing typed
                Assert.True(g.Find(Table + "/chatBox").activeSelf);

                // The chat is made private and addressed to an id that is neither Me nor Ravi.
                Push(g, "CHAT_MSG", Changed("extras-chat-from-ravi.json", j =>
                {
                    j["responsePacket"]["sendToAll"] = false;
                    j["responsePacket"]["receiverId"] = "c0ffee00c0ffee00c0ffee00c0ffee00";
                }));
                Assert.False(g.Find(RaviSeat + "/TxtBuble").activeSelf); // not to me

                // A gift to all players flies to the user's seat, while the sender's own seat
                // shows the badge at once.
                Push(g, "GIFT_MSG", "extras-gift-from-ravi.json"); // to all
                g.Do("wait 0.5");
                Assert.True(g.Find(Table + "/PlayerContainerObj/GiftImage0").activeSelf); // flying to me
                Assert.Equal("gift_icon", g.Find(RaviSeat + "/giftBadge").GetComponent<Image>().sprite.name); // his own, landed
                // Only one flight is shown, so the second gift image stays hidden.
                Assert.False(g.Find(Table + "/PlayerContainerObj/GiftImage1").activeSelf);

                // Chair 0 is replaced by an empty chair, so the user no longer has a seat at the
                // table.
                Push(g, "GAME_TABLE_EVENT", Changed("extras-seated.json", j =>
                {
                    j["eventType"] = "WAITING_FOR_PLAYER";
                    j["responsePacket"]["tableChairList"]["chairs"][0] = new JObject { ["chairStateEnum"] = "NONE" };
                }));
                // A private chat then arrives while the user is unseated; Do's output must hold no
                // exception marker.
                var notSeated = Push(g, "CHAT_MSG", Changed("extras-chat-from-ravi.json", j => j["responsePacket"]["sendToAll"] = false));
                Assert.DoesNotContain("[exception]", notSeated); // my seat gone: a private chat is for someone else
            }
        }

        [Fact]
        public void TheProfile_OpensOnlyWhileAGameRuns()
        {
            using (var g = Seated())
            {
                // With both players only waiting and no game running, the profile view stays
                // hidden.
                g.Do("click " + RaviSeat + "/BtnViewProfile");
                Assert.False(g.Find(Table + "/userProfileView").activeSelf);
            }
        }

        [Fact]
        public void OthersDeclarations_Show()
        {
            using (var g = Seated())
            {
                // The running game is pushed first so the declaration events below arrive
                // mid-game.
                Push(g, "GAME_TABLE_EVENT", "extras-playing.json");
                Assert.Contains("[info] Ravi Declared , please wait for validate cards",
                    Push(g, "GAME_TABLE_EVENT", Event("REQUEST_MELD_CARD")));
                // A DROP event whose chair status is WRONG_SHOW yields the invalid-declaration
                // message instead of the dropped one.
                Assert.Contains("[info] RAVI made invalid declaration",
                    Push(g, "GAME_TABLE_EVENT", Event("DROP", j => Chair(j, 1)["playerStatus"] = "WRONG_SHOW")));
                // A received meld with the live game in GameDeclare status asks the named player
                // for his card groups.
                Assert.Contains("[info] Ravi Please send your cards group",
                    Push(g, "GAME_TABLE_EVENT", Event("MELD_CARD_RECEIVED", j => j["responsePacket"]["liveGame"]["gameStatus"] = "GameDeclare")));
            }
        }

        /// The running game at the tournament table T502 (deal 2 of 6) as event type, with the server's message.
        static string Tournament(string type, string message) => Event(type, j =>
        {
            var p = j["responsePacket"];
            p["tableId"] = "T502";
            p["roundCounter"] = 2;
            p["message"] = message;
            // The whole gameDetail is replaced, so only these four fields describe the game type,
            // subtype, deal count and prize.
            p["gameDetail"] = JObject.Parse("{\"gameType\":\"Tournament\",\"gameSubType\":\"Deals\",\"actual_deals\":6,\"prizeAfterDeduction\":\"10000\"}");
        });
    }
}
