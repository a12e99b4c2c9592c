// The game table from seat to result (issue 6: J44-J59) and the rules they rest on: the hand's groups and their export,
// ButtonStats' states, the requests CardsContainer builds. The table's packets are the sample data's (stubs/server and its
// push/ folder): Player1 (me) against Ravi at table T5001.
using System;
using System.IO;
using System.Linq;
using Sfs2X.Entities.Data;
using Xunit;

namespace Rummy.Tests;
/// <summary>
/// Each test starts its own Game and disposes it with using. The helpers chain on that game, so
/// state carries from one step to the next.
/// </summary>
public class TableTests
{
    const string Lobby = "Dashboard_Mobile/";
    const string T = "Dashboard_Mobile/GamePlayContainer/Panel-gameplay(Clone)/";
    const string Cards = T + "CardsContainerObj/";
    const string Deck = Cards + "DeckCardsContainerObj/";
    const string Hand = Cards + "UserCardsContainerObj/CardGroupsParent/";
    const string Stats = T + "buttonStats/";
    const string Popup = T + "Canvas_For_PopupContainerObj/";
    const string Alert = Popup + "Panel-alert(Clone)/";

    /// <summary>
    /// Sample packets are read from server/push under the test's output folder.
    /// </summary>
    static string Push(string file) => "push GAME_TABLE_EVENT " + Path.Combine(AppContext.BaseDirectory, "server", "push", file);

    /// Logged in, Play Now on the Practice tab (or the tabs given), joined: seated at T5001, waiting for a player.
    static Game AtTable(string[] settings = null, params string[] tabs) => Join(new Game(settings ?? new string[0]).Login(), tabs);

    /// <summary>
    /// This returns the same game for chaining. It is called directly when a packet must be set
    /// before login.
    /// </summary>
    static Game Join(Game g, params string[] tabs)
    {
        g.Do(Click(Lobby + "Panel-alert(Clone)/BtnOk"));
        // When no tabs are given, only the Practice tab is clicked.
        foreach (var tab in tabs.Length == 0 ? new[] { "togglePractice" } : tabs) g.Do(Click(Lobby + "gameSelectionContainerObj/") + tab);
        g.Do(Click(Lobby + "gameListContainerObj/sliderGameList/btnPlayNow"), Click(Lobby + "Panel-alert(Clone)/BtnOk"), "wait 3");
        return g;
    }

    /// Cards dealt, the deck laid out; Ravi's turn.
    static Game Dealt(Game g) =>
        Step(g, Push("WAITING_FOR_GAME.json"), "wait 1", Push("CUT_FOR_SEAT.json"), "wait 2", Push("DEALING.json"), "wait 4",
             Push("FINISH_PLAYER_TURN.ravi-turn.json"), "wait 1");

    /// Ravi picked and discarded a joker: my turn.
    static Game MyTurn(Game g) => Step(Dealt(g), Push("CARD_PICKED.ravi.json"), "wait 1", Push("FINISH_PLAYER_TURN.ravi-discards.json"), "wait 2");

    /// My turn, the wild joker (HEART 7) picked from the closed deck: 14 cards.
    static Game Picked(Game g) => Step(MyTurn(g), Click(Deck + "BtnClosedDeck"), "wait 1");

    /// <summary>
    /// Runs the commands in order and hands back the same game, so steps chain.
    /// </summary>
    static Game Step(Game g, params string[] commands) { g.Do(commands); return g; }

    /// A push of the sample packet file with the replacements (from, to, ...).
    static string Variant(Game g, string file, params string[] replace)
    {
        var text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server", "push", file));
        // Replacements run in pairs and in order, each on the text left by the ones before. A
        // from-string not in the file changes nothing and raises no error. An odd count throws on
        // the missing to-string.
        for (int i = 0; i < replace.Length; i += 2) text = text.Replace(replace[i], replace[i + 1]);
        // Every variant is written to the same file, so a returned command pushes whatever was
        // written last. Run it before the next Variant call.
        File.WriteAllText(Path.Combine(g.ServerData, "variant.json"), text);
        return "push GAME_TABLE_EVENT " + Path.Combine(g.ServerData, "variant.json");
    }

    static string Click(string path) => "click " + path;

    static string Card(string group, string card) => Hand + group + "/CardsHolder/" + card;

    static string Select(string group, string card) => Click(Card(group, card) + "/BtnCard");

    static string Drag(string group, string card, string to) => "drag " + Card(group, card) + " " + to;

    /// <summary>
    /// This holds every GAME_TABLE_EVENT sent since the game started, filtered to one type. The
    /// Single and Empty checks rely on that whole history.
    /// </summary>
    static ISFSObject[] Sent(Game g, string type) =>
        g.Sent("GAME_TABLE_EVENT").Where(p => p.GetUtfString("TABLE_EVENT_TYPE") == type).ToArray();

    static string Text(Game g, string path) => g.Find(path).GetComponent<UnityEngine.UI.Text>().text;

    static string Info(Game g) => Text(g, T + "InfoMsgObj/TxtMsg");

    /// The names of the cards shown in a group of my hand, in order.
    static string CardsIn(Game g, string group)
    {
        var holder = g.Find(Hand + group + "/CardsHolder").transform;
        // Inactive children are skipped, and the rest come in sibling order.
        return string.Join(" ", Enumerable.Range(0, holder.childCount).Select(holder.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name));
    }

    // ---- the jobs ------------------------------------------------------------------------------

    // J44: seated, waiting for a player; Ravi comes, the countdown runs; the seats from the chairs
    [Fact]
    public void SeatAndWaitForTheGame()
    {
        using var g = AtTable();
        var seat = Sent(g, "TAKE_SEAT").Single();
        Assert.Equal("T5001", seat.GetUtfString("TABLE_ID"));
        Assert.Equal("Practice", seat.GetUtfString("GAME_TYPE"));
        Assert.Contains("[info] Waiting for player", g.Output);
        var seats = g.Show(T + "PlayerContainerObj");
        // Stripping \r lets the two-line pattern match whichever line endings Show produces.
        Assert.Contains("tvUserName \"Player1\"\n    tvStatus \"Waiting\"", seats.Replace("\r", ""));
        // Six chairs with one taken by me leaves five empty seats until Ravi arrives.
        Assert.Equal(5, seats.Split('\n').Count(l => l.Contains("tvEmptyInfo \"Empty seat\"")));

        Assert.Contains("[info] Game will start in N seconds", g.Do(Push("WAITING_FOR_GAME.json"), "wait 2"));
        Assert.Equal("Game will start in 6 seconds", Info(g));
        Assert.Contains("tvUserName \"Ravi\"", g.Show(T + "PlayerContainerObj/Player3"));

        g.Do(Push("CUT_FOR_SEAT.json"), "wait 1");
        Assert.Contains("tvStatus \"8540\"", g.Show(T + "PlayerContainerObj/Player0"));
        var ravi = g.Show(T + "PlayerContainerObj/Player3");
        Assert.Contains("tvStatus \"***\"", ravi);
        Assert.Contains("ImgDealerIcon", ravi);
    }

    // J45: each seat's card, the toss's winner told, the winner's card glows after the clip
    [Fact]
    public void CutForSeat()
    {
        using var g = AtTable();
        g.Do(Push("WAITING_FOR_GAME.json"), Push("CUT_FOR_SEAT.json"), "wait 0.5");
        var cut = g.Show(Cards + "CutForSeatContainerObj");
        Assert.Contains("CutForSeatCard0\n    BtnCard [button] <SPADE_5>", cut.Replace("\r", ""));
        Assert.Contains("CutForSeatCard3\n    BtnCard [button] <CLUB_13>", cut.Replace("\r", ""));
        Assert.DoesNotContain("ImgGlow", cut);
        Assert.Contains("[info] RAVI won the toss and will play first.", g.Do("wait 1.5"));
        Assert.Contains("ImgGlow", g.Show(Cards + "CutForSeatContainerObj/CutForSeatCard3"));
        Assert.Equal("GM7001", Text(g, T + "TxtTableId"));
        Assert.Equal("Round(s) : 1", Text(g, T + "TxtRound"));
    }

    // J46: my 13 cards in their groups; the cut joker, open card and closed deck once the deck's clips have run
    [Fact]
    public void DealTheHandAndTheDeck()
    {
        using (var g = AtTable())
        {
            g.Do(Push("WAITING_FOR_GAME.json"), Push("CUT_FOR_SEAT.json"), "wait 2", Push("DEALING.json"), "wait 1");
            // Right after DEALING the cut joker is still hidden; the deck's clips need the further
            // 3 s.
            Assert.Equal("ImgCutJoker (inactive)", g.Show(Deck + "ImgCutJoker").Trim());
            g.Do("wait 3");
            var deck = g.Show(Deck);
            Assert.Contains("ImgCutJoker <HEART_7>", deck);
            Assert.Contains("ImgOpenCard <DIAMOND_13>", deck);
            Assert.Contains("Text \"OPEN DECK\"", deck);
            Assert.Contains("ImgClosedCardContainer", deck);
            // The four groups follow the dealt groupIds, not the suits, and JOKER_0 sits in the
            // last.
            Assert.Equal("SPADE_1 SPADE_2 SPADE_3|HEART_4 HEART_5 HEART_6|CLUB_9 CLUB_10 CLUB_12|DIAMOND_4 DIAMOND_11 SPADE_10 JOKER_0",
                string.Join("|", Enumerable.Range(0, 4).Select(i => CardsIn(g, "CardGroup" + i))));
            Assert.Equal("Pure Sequence", Text(g, Hand + "CardGroup0/TxtGroupStatus"));
        }
        // a blind game: no open card to see or pick
        using (var g = AtTable(new[] { "--location=on", "--latitude=12.9", "--longitude=77.6" }, "toggleCash", "toggleBlind"))
        {
            // DEALING is pushed alone here, without the waiting and cut packets before it.
            g.Do(Push("DEALING.json"), "wait 4");
            var deck = g.Show(Deck);
            Assert.Contains("BtnOpenDeck [button disabled]", deck);
            Assert.Contains("Text \"BLIND DECK\"", deck);
            Assert.Contains("ImgOpenCard <card-bg>", deck);
        }
    }

    // J47: not my turn; my turn: no joker from the open deck; the closed deck's card into my last group; picked already
    [Fact]
    public void PickACard()
    {
        using var g = Dealt(AtTable());
        Assert.Contains("[info] Please wait for your turn", g.Do(Click(Deck + "BtnClosedDeck")));
        MyTurn(g);
        // Ravi's discard left a joker on the open deck, so this pick is refused and nothing is
        // sent.
        Assert.Contains("[info] Joker can't be picked", g.Do(Click(Deck + "BtnOpenDeck"), "wait 1"));
        Assert.Empty(Sent(g, "CARD_PICKED"));
        g.Do(Click(Deck + "BtnClosedDeck"), "wait 1");
        Assert.True(Sent(g, "CARD_PICKED").Single().GetBool("IS_CARD_PICKED_FROM_CLOSED_DECK"));
        // The picked card, the wild joker HEART_7, goes into the last group, CardGroup3.
        Assert.Contains("HEART_7", g.Show(Hand + "CardGroup3"));
        Assert.Contains("[info] Please discard your card", g.Do(Click(Deck + "BtnClosedDeck")));
        // The click after a pick sends no second CARD_PICKED.
        Assert.Single(Sent(g, "CARD_PICKED"));
    }

    // J48: a card selected goes up (and the buttons follow); its up-card puts it back
    [Fact]
    public void SelectAndDeselectACard()
    {
        using var g = Picked(AtTable());
        g.Do(Select("CardGroup2", "CLUB_9"), "wait 0.5");
        Assert.Equal("CARD_SELECTED", g.Find(Card("CardGroup2", "CLUB_9")).tag);
        Assert.Contains("BtnCardUp [button] <CLUB_9>", g.Show(Card("CardGroup2", "CLUB_9")));
        Assert.Contains("BtnDiscard", g.Show(Stats));
        g.Do(Click(Card("CardGroup2", "CLUB_9") + "/BtnCardUp"), "wait 0.5");
        Assert.Equal("CARD_NOT_SELECTED", g.Find(Card("CardGroup2", "CLUB_9")).tag);
        Assert.DoesNotContain("BtnDiscard", g.Show(Stats));
    }

    // J49: one group per suit, ranks in order; with 13 cards the groups go to the server
    [Fact]
    public void SortTheHand()
    {
        using var g = Dealt(AtTable());
        // With no pick yet the hand holds 13 cards, so the sorted groups are sent at once. Groups
        // run HEART, CLUB, DIAMOND, SPADE, then jokers, each ascending by rank.
        g.Do(Click(Stats + "BtnSort"));
        Assert.Equal("HEART_4 HEART_5 HEART_6|CLUB_9 CLUB_10 CLUB_12|DIAMOND_4 DIAMOND_11|SPADE_1 SPADE_2 SPADE_3 SPADE_10|JOKER_0",
            string.Join("|", Enumerable.Range(0, 5).Select(i => CardsIn(g, "CardGroup" + i))));
        var groups = Sent(g, "GROUP_IN_HAND_CARDS").Single().GetText("CARD_GROUPS");
        Assert.StartsWith("{\"inHandCardList\":[{\"index\":0,\"suit\":\"HEART\",\"rank\":4,\"groupId\":0,", groups);
    }

    // J50: the selected cards make a new group at the end; the groups go to the server
    [Fact]
    public void GroupTheSelectedCards()
    {
        using var g = Dealt(AtTable());
        g.Do(Select("CardGroup1", "HEART_4"), Select("CardGroup3", "DIAMOND_4"), "wait 0.5", Click(Stats + "BtnGroup"), "wait 0.5");
        // The new group goes after the four existing ones, as CardGroup4, and its cards come out
        // deselected.
        Assert.Equal("HEART_4 DIAMOND_4", CardsIn(g, "CardGroup4"));
        Assert.Equal("CARD_NOT_SELECTED", g.Find(Card("CardGroup4", "HEART_4")).tag);
        Assert.Contains("\"suit\":\"DIAMOND\",\"rank\":4,\"groupId\":4", Sent(g, "GROUP_IN_HAND_CARDS").Single().GetText("CARD_GROUPS"));
        Assert.DoesNotContain("BtnGroup", g.Show(Stats));
    }

    // J51: a card dragged onto another group's card, onto the new-group slot, onto the finish slot (asks), onto the discard slot
    [Fact]
    public void DragCards()
    {
        using var g = Picked(AtTable());
        // A card dropped onto another card is inserted before it, here HEART_7 ahead of HEART_5.
        g.Do(Drag("CardGroup3", "HEART_7", Card("CardGroup1", "HEART_5")));
        Assert.Equal("HEART_4 HEART_7 HEART_5 HEART_6", CardsIn(g, "CardGroup1"));
        Assert.Equal("DIAMOND_4 DIAMOND_11 SPADE_10 JOKER_0", CardsIn(g, "CardGroup3"));
        g.Do(Drag("CardGroup3", "JOKER_0", Cards + "NewGroupObj"));
        Assert.Equal("JOKER_0", CardsIn(g, "CardGroup4"));
        Assert.Empty(Sent(g, "GROUP_IN_HAND_CARDS")); // 14 cards: nothing sent yet
        Assert.Contains("[alert] Are you sure you want to finish this game?", g.Do(Drag("CardGroup3", "DIAMOND_11", Cards + "FinishSlotObj")));
        g.Do(Click(Alert + "BtnCancel"));
        g.Do(Drag("CardGroup3", "SPADE_10", Cards + "DiscardSlotObj"));
        var discard = Sent(g, "FINISH_PLAYER_TURN").Single();
        Assert.False(discard.GetBool("IS_DECLARE"));
        Assert.Contains("\"suit\":\"SPADE\",\"rank\":10", discard.GetText("DISCARDED_CARD_BY_USER"));
        // The groups go once, after the discard brings the hand back to 13.
        Assert.Single(Sent(g, "GROUP_IN_HAND_CARDS"));
    }

    // J52: the selected card discarded; it lands on the open deck; Ravi's turn and timer
    [Fact]
    public void DiscardACard()
    {
        using var g = Picked(AtTable());
        g.Do(Select("CardGroup3", "SPADE_10"), "wait 0.5", Click(Stats + "BtnDiscard"));
        var discard = Sent(g, "FINISH_PLAYER_TURN").Single();
        Assert.False(discard.GetBool("IS_DECLARE"));
        Assert.Equal("{\"index\":0,\"suit\":\"SPADE\",\"rank\":10,\"groupId\":3,\"isCutJoker\":false}", discard.GetText("DISCARDED_CARD_BY_USER"));
        // Splitting on the "suit" key yields one more piece than there are cards, so 14 pieces
        // mean 13 cards.
        Assert.Equal(13, Sent(g, "GROUP_IN_HAND_CARDS").Single().GetText("CARD_GROUPS").Split("\"suit\"").Length - 1);
        g.Do(Push("FINISH_PLAYER_TURN.my-discard.json"), "wait 2");
        Assert.Contains("ImgOpenCard <SPADE_10>", g.Show(Deck));
        Assert.DoesNotContain("SPADE_10", g.Show(Hand));
        // On Ravi's turn his seat's timer runs, and my auto-drop box is offered again.
        Assert.Contains("actualTime\n    Text \"28\"\n  timeView", g.Show(T + "PlayerContainerObj/Player3").Replace("\r", ""));
        Assert.Contains("toggleBoxAutoDrop", g.Show(Stats));
    }

    // J53: finish asks first; then the show goes (IS_DECLARE), the card on the finish slot, the meld panel
    [Fact]
    public void ShowTheHand()
    {
        using var g = Picked(AtTable());
        g.Do(Select("CardGroup3", "DIAMOND_11"), "wait 0.5");
        Assert.Contains("[alert] Are you sure you want to finish this game?", g.Do(Click(Stats + "BtnFinish")));
        Assert.Empty(Sent(g, "FINISH_PLAYER_TURN"));
        g.Do(Click(Alert + "BtnOk"), "wait 0.5");
        var show = Sent(g, "FINISH_PLAYER_TURN").Single();
        Assert.True(show.GetBool("IS_DECLARE"));
        Assert.Contains("\"suit\":\"DIAMOND\",\"rank\":11", show.GetText("DISCARDED_CARD_BY_USER"));
        g.Do(Push("REQUEST_MELD_CARD.my-show.json"), "wait 1");
        Assert.Contains("tvMeldCardMessage \"Please group your cards and declare.\"", g.Show(Cards + "gameObjectMeldCard"));
        Assert.Contains("ImgFinishSlot <DIAMOND_11>", g.Show(Deck + "ImgFinishSlot"));
    }

    /// <summary>
    /// As Picked, then the show of DIAMOND_11 is confirmed and the server opens the meld panel.
    /// </summary>
    static Game Shown(Game g) =>
        Step(Picked(g), Select("CardGroup3", "DIAMOND_11"), "wait 0.5", Click(Stats + "BtnFinish"), Click(Alert + "BtnOk"), "wait 0.5",
             Push("REQUEST_MELD_CARD.my-show.json"), "wait 1");

    // J54: declare asks first; the groups go (REQUEST_MELD_CARD); wait for the others, the hand hidden (the panel closes)
    [Fact]
    public void DeclareTheGroups()
    {
        using var g = Shown(AtTable());
        Assert.Contains("[alert] Are you sure you want to declare your cards?", g.Do(Click(Cards + "gameObjectMeldCard/BtnSendMeldCards")));
        Assert.Empty(Sent(g, "REQUEST_MELD_CARD"));
        Assert.Contains("[info] Please wait for other players result", g.Do(Click(Alert + "BtnOk"), "wait 0.5"));
        var groups = Sent(g, "REQUEST_MELD_CARD").Single().GetText("CARD_GROUPS");
        Assert.Equal(13, groups.Split("\"suit\"").Length - 1);
        // The card shown on the finish slot is left out of the declared groups, which leaves 13.
        Assert.DoesNotContain("\"suit\":\"DIAMOND\",\"rank\":11", groups);
        Assert.Equal("CardsContainerObj (inactive)", g.Show(Cards).Trim());
        Assert.Contains("TxtWaitingTime \"Please wait for other players result\"", g.Show(Popup + "Panel-game-result(Clone)"));
        g.Do(Click(Popup + "Panel-game-result(Clone)/BtnClose"));
        Assert.Null(g.Find(Popup + "Panel-game-result(Clone)"));
    }

    // J55: drop from its popup on my turn: "You dropped the game", the hand hidden; drop & go sends its flag
    [Fact]
    public void DropTheGame()
    {
        using (var g = MyTurn(AtTable()))
        {
            g.Do(Click(Stats + "BtnDrop"));
            Assert.Contains("BtnDropPopup", g.Show(Stats + "DropPopupBox"));
            Assert.Empty(Sent(g, "DROP"));
            Assert.Contains("[info] You dropped the game", g.Do(Click(Stats + "DropPopupBox/BtnDropPopup"), "wait 0.5"));
            Assert.False(Sent(g, "DROP").Single().GetBool("IS_DROP_AND_GO"));
            Assert.Equal("DropPopupBox (inactive)", g.Show(Stats + "DropPopupBox").Trim());
            Assert.Equal("UserCardsContainerObj (inactive)", g.Show(Cards + "UserCardsContainerObj").Trim());
            Assert.Contains("tvStatus \"Dropped\"", g.Show(T + "PlayerContainerObj/Player0"));
        }
        using (var g = MyTurn(AtTable()))
        {
            g.Do(Click(Stats + "BtnDrop"), Click(Stats + "DropPopupBox/btnClose")); // closed: no drop
            Assert.False(g.Find(Stats + "DropPopupBox").activeSelf);
            Assert.Empty(Sent(g, "DROP"));
        }
        using (var g = MyTurn(AtTable()))
        {
            g.Do(Click(Stats + "BtnDropAndGo"), "wait 0.5");
            Assert.True(Sent(g, "DROP").Single().GetBool("IS_DROP_AND_GO"));
        }
    }

    // J56: the auto-drop box ticked during Ravi's turn drops the game when my turn comes; cleared on a new round
    [Fact]
    public void AutoDropOnMyTurn()
    {
        using var g = Dealt(AtTable());
        g.Do(Click(Stats + "toggleBoxAutoDrop/BtnCheckBox"));
        Assert.Contains("ImgCheck", g.Show(Stats + "toggleBoxAutoDrop"));
        g.Do(Push("CARD_PICKED.ravi.json"), "wait 1");
        Assert.Empty(Sent(g, "DROP"));
        Assert.Contains("[info] You dropped the game", g.Do(Push("FINISH_PLAYER_TURN.ravi-discards.json"), "wait 0.5"));
        Assert.False(Sent(g, "DROP").Single().GetBool("IS_DROP_AND_GO"));
        g.Do(Push("CUT_FOR_SEAT.json"), "wait 0.5"); // a new round clears the box
        Assert.False(g.Find(Stats + "toggleBoxAutoDrop/ImgCheck").activeSelf);
    }

    // J57: the open deck's cards in a panel; none: "No card discarded"
    [Fact]
    public void ViewTheOpenDeckCards()
    {
        using var g = Dealt(AtTable());
        g.Do(Click(T + "BtnUserDiscardedCards"), "wait 0.5");
        Assert.Single(Sent(g, "GET_OPEN_CARDS"));
        var panel = g.Show(Popup + "Panel-discarded-card(Clone)");
        Assert.Equal(new[] { "DIAMOND_13", "JOKER_0", "SPADE_10" },
            panel.Split('\n').Where(l => l.Contains("BtnCard")).Select(l => l.Substring(l.IndexOf('<') + 1).TrimEnd('>', '\r')).ToArray());
        Assert.DoesNotContain("emptyGameObject", panel);
        g.Do(Click(Popup + "Panel-discarded-card(Clone)/BtnClose"), "wait 0.2");
        Assert.Null(g.Find(Popup + "Panel-discarded-card(Clone)"));

        // Replaces the server's answer to GET_OPEN_CARDS with one carrying only the table id. The
        // panel then has no cards and shows its empty text.
        g.Packet("GAME_TABLE_EVENT.GET_OPEN_CARDS.json", "{\"errorCode\":\"0\",\"eventType\":\"GET_OPEN_CARDS\",\"responsePacket\":{\"tableId\":\"T5001\"}}");
        g.Do(Click(T + "BtnUserDiscardedCards"), "wait 0.5");
        Assert.Contains("Text \"No card discarded\"", g.Show(Popup + "Panel-discarded-card(Clone)/emptyGameObject"));
    }

    // J58: the result: a row per player, me first and the winner marked; the countdown closes it; my chips updated
    [Fact]
    public void TheResult()
    {
        using var g = Shown(AtTable());
        g.Do(Click(Cards + "gameObjectMeldCard/BtnSendMeldCards"), Click(Alert + "BtnOk"), "wait 0.5");
        Assert.Contains("[info] Game will start in N seconds", g.Do(Push("GAME_RESULT.json"), "wait 1"));
        var result = g.Show(Popup + "Panel-game-result(Clone)").Replace("\r", "");
        Assert.Contains("TxtWaitingTime \"Get Ready - Next Game will start in 7 seconds\"", result);
        Assert.Contains("TxtResult \"GM7001\"", result);
        var rows = g.Find(Popup + "Panel-game-result(Clone)/parentView").transform;
        Assert.Equal(2, rows.childCount);
        string Row(int i) => string.Join(" ", new[] { "TxtUserName", "TxtResult", "TxtScore", "TxtWon" }.Select(t => rows.GetChild(i).Find(t).GetComponent<UnityEngine.UI.Text>().text));
        Assert.Equal("Player1 Winner 0 80", Row(0));
        Assert.Equal("Ravi Lost 40 -80", Row(1));
        Assert.True(rows.GetChild(0).Find("imgTrophy").gameObject.activeSelf);
        Assert.False(rows.GetChild(1).Find("imgTrophy").gameObject.activeSelf);
        Assert.Equal(KpCommon_Mono_Functions.ToColor("048A04"), rows.GetChild(0).GetComponent<UnityEngine.UI.Image>().color);
        Assert.Equal(KpCommon_Mono_Functions.ToColor("95590C"), rows.GetChild(1).GetComponent<UnityEngine.UI.Image>().color);
        Assert.Contains("TxtGroupStatus \"Set\"", result);
        // Past the 7 s countdown the result panel closes by itself.
        g.Do("wait 7.5");
        Assert.Null(g.Find(Popup + "Panel-game-result(Clone)"));
        g.Do(Push("CUT_FOR_SEAT.json"), "wait 0.5"); // the next game: my chips as the result left them
        // My chips were 8540 at the cut (Player0's status), and the result awarded 80: 8540 + 80 =
        // 8620.
        Assert.Equal("8620 chips", Text(g, T + "TxtBalance"));
    }

    // J59: leave asks first (Cancel stays); LEAVE_TABLE, then the lobby; from the result: its loader
    [Fact]
    public void LeaveTheTable()
    {
        using (var g = Dealt(AtTable()))
        {
            Assert.Contains("[alert] Are you sure you want to leave table?", g.Do(Click(T + "BtnLeaveTable")));
            g.Do(Click(Alert + "BtnCancel"));
            Assert.Empty(Sent(g, "LEAVE_TABLE"));
            g.Do(Click(T + "BtnLeaveTable"), Click(Alert + "BtnOk"), "wait 0.5");
            Assert.Single(Sent(g, "LEAVE_TABLE"));
            // A bare GamePlayContainer line means the table has been removed from it.
            Assert.Equal("GamePlayContainer\n", g.Show(Lobby + "GamePlayContainer").Replace("\r", ""));
            Assert.Contains("btnPlayNow [button]", g.Show(Lobby + "gameListContainerObj"));
        }
        using (var g = Shown(AtTable()))
        {
            g.Do(Click(Cards + "gameObjectMeldCard/BtnSendMeldCards"), Click(Alert + "BtnOk"), "wait 0.5", Push("GAME_RESULT.json"), "wait 1",
                 Click(Popup + "Panel-game-result(Clone)/BtnLeave"));
            Assert.Contains("[alert] Are you sure you want to leave table?", g.Output);
            // With no answer to LEAVE_TABLE the table stays on its loader, which is what the next
            // asserts look for.
            g.NoAnswer("GAME_TABLE_EVENT.LEAVE_TABLE.json").Do(Click(Alert + "BtnOk"));
            Assert.Single(Sent(g, "LEAVE_TABLE"));
            Assert.Contains("\"Leaving table\"", g.Show(Popup));
            Assert.Null(g.Find(Popup + "Panel-game-result(Clone)"));
        }
    }

    // ---- the rules they rest on ------------------------------------------------------------------

    // the hand: groups from the dealt groupIds, each group's status; the groups sent in hand order, renumbered,
    // an emptied group gone; a new group beyond six refused
    [Fact]
    public void HandGroupsAndTheirExport()
    {
        using var g = Dealt(AtTable());
        string Status(string group) => Text(g, Hand + group + "/TxtGroupStatus");
        Assert.Equal("Pure Sequence|Pure Sequence|Invalid|Invalid", string.Join("|", new[] { "CardGroup0", "CardGroup1", "CardGroup2", "CardGroup3" }.Select(Status)));
        // The joker goes in before the card it is dropped on, filling the gap between CLUB_10 and
        // CLUB_12, which makes an impure sequence. With 13 cards in hand, the groups are sent
        // once.
        g.Do(Drag("CardGroup3", "JOKER_0", Card("CardGroup2", "CLUB_12")));
        Assert.Equal("CLUB_9 CLUB_10 JOKER_0 CLUB_12", CardsIn(g, "CardGroup2"));
        Assert.Equal("Impure Sequence", Status("CardGroup2"));
        Assert.Single(Sent(g, "GROUP_IN_HAND_CARDS"));

        // Selected in the order 3, 1, 2, the spades land in the new group in hand order. Group 0
        // empties and is dropped, so the rest move down: hearts 1 to 0, clubs 2 to 1 (hence the
        // joker's groupId 1), the diamond group 3 to 2, and the new spade group takes 3.
        g.Do(Select("CardGroup0", "SPADE_3"), Select("CardGroup0", "SPADE_1"), Select("CardGroup0", "SPADE_2"), "wait 0.5", Click(Stats + "BtnGroup"));
        Assert.Equal("HEART_4 HEART_5 HEART_6", CardsIn(g, "CardGroup0"));
        Assert.Equal("SPADE_1 SPADE_2 SPADE_3", CardsIn(g, "CardGroup3"));
        var groups = Sent(g, "GROUP_IN_HAND_CARDS").Last().GetText("CARD_GROUPS");
        Assert.Contains("{\"index\":0,\"suit\":\"HEART\",\"rank\":4,\"groupId\":0,\"isCutJoker\":false}", groups);
        Assert.Contains("{\"index\":0,\"suit\":\"JOKER\",\"rank\":0,\"groupId\":1,\"isCutJoker\":false}", groups);
        Assert.EndsWith("{\"index\":0,\"suit\":\"SPADE\",\"rank\":3,\"groupId\":3,\"isCutJoker\":false}]}", groups);

        // With groups 0 to 3 left, these two make CardGroup4 and CardGroup5. That is six groups,
        // the limit, so the next new group is refused.
        g.Do(Drag("CardGroup2", "SPADE_10", Cards + "NewGroupObj"),
             Drag("CardGroup2", "DIAMOND_11", Cards + "NewGroupObj"));
        Assert.Equal("DIAMOND_11", CardsIn(g, "CardGroup5"));
        Assert.Contains("[info] Sorry, You can not create more than 6 groups", g.Do(Drag("CardGroup1", "CLUB_9", Cards + "NewGroupObj")));
        Assert.Null(g.Find(Hand + "CardGroup6"));
        g.Do(Select("CardGroup0", "HEART_4"), Select("CardGroup1", "CLUB_9"), "wait 0.5");
        // HEART_4 and CLUB_9 each leave cards behind in their groups, so grouping them would make
        // a seventh group.
        Assert.DoesNotContain("BtnGroup", g.Show(Stats)); // a 7th group
        // These are the only cards left in groups 5 and 4. Grouping them empties both, so the
        // count drops back to five and the button returns.
        g.Do(Select("CardGroup5", "DIAMOND_11"), Select("CardGroup4", "SPADE_10"), "wait 0.5");
        Assert.Contains("BtnGroup", g.Show(Stats)); // two groups emptied into one
    }

    /// <summary>
    /// Names come out in this list's order, not screen order. activeInHierarchy also drops a button
    /// whose parent is hidden.
    /// </summary>
    static string[] Buttons(Game g) =>
        new[] { "BtnDrop", "BtnDropAndGo", "toggleBoxAutoDrop", "BtnDiscard", "BtnFinish", "BtnGroup", "BtnSort" }
            .Where(b => g.Find(Stats + b).activeInHierarchy).ToArray();

    // ButtonStats: what shows while waiting, on the others' turn, on mine before and after the pick, by the cards
    // selected; Deals: no drop of any kind
    [Fact]
    public void ButtonStatesFollowTheTurn()
    {
        using (var g = AtTable())
        {
            g.Do(Push("WAITING_FOR_GAME.json"), "wait 0.5");
            Assert.Empty(Buttons(g));
            Dealt(g);
            Assert.Equal(new[] { "toggleBoxAutoDrop", "BtnSort" }, Buttons(g));
            MyTurn(g);
            // On my turn before the pick, the drops take the place of auto-drop.
            Assert.Equal(new[] { "BtnDrop", "BtnDropAndGo", "BtnSort" }, Buttons(g));
            g.Do(Click(Deck + "BtnClosedDeck"), "wait 1");
            // After the pick the drops are gone.
            Assert.Equal(new[] { "BtnSort" }, Buttons(g));
            g.Do(Select("CardGroup1", "HEART_4"), "wait 0.5");
            // One card selected offers discard and finish; two offer group instead.
            Assert.Equal(new[] { "BtnDiscard", "BtnFinish", "BtnSort" }, Buttons(g));
            g.Do(Select("CardGroup3", "DIAMOND_4"), "wait 0.5");
            Assert.Equal(new[] { "BtnGroup", "BtnSort" }, Buttons(g));
        }
        using (var g = AtTable(null, "togglePractice", "toggleDeal"))
        {
            // The Practice and Deal tabs give a "Best of" game, where no drop of any kind is
            // shown.
            Assert.StartsWith("Best of", Text(g, T + "TxtGameType"));
            Dealt(g);
            Assert.Equal(new[] { "BtnSort" }, Buttons(g));
            MyTurn(g);
            Assert.Equal(new[] { "BtnSort" }, Buttons(g));
        }
    }

    // the requests: an open-deck pick; no second pick while one waits, and its alert after 5 s; no groups sent
    // with 14 cards; a late drop refused; an error reply closes the table
    [Fact]
    public void RequestsTheTableBuilds()
    {
        using (var g = MyTurn(AtTable()))
        {
            // Ravi's discard becomes CLUB 11 instead of a joker, so the open deck may be picked
            // from. Both strings must match the sample file's spacing exactly.
            var openCard = Variant(g, "FINISH_PLAYER_TURN.ravi-discards.json", "Top1\": {\"suit\": \"JOKER\", \"rank\": 0}", "Top1\": {\"suit\": \"CLUB\", \"rank\": 11}");
            // With no answer to CARD_PICKED the pick stays pending. The loader shows, a
            // closed-deck click sends nothing, and the alert comes 5 s after the pick (the 1 s and
            // 4 s waits below).
            g.NoAnswer("GAME_TABLE_EVENT.CARD_PICKED.json").Do(openCard, "wait 1", Click(Deck + "BtnOpenDeck"));
            Assert.False(Sent(g, "CARD_PICKED").Single().GetBool("IS_CARD_PICKED_FROM_CLOSED_DECK"));
            Assert.Contains("ImgLoaderOpenDeck", g.Show(Deck));
            g.Do(Click(Deck + "BtnClosedDeck"), "wait 1");
            Assert.Single(Sent(g, "CARD_PICKED"));
            // The alert comes 5 s after the open-deck pick that was never answered.
            Assert.Contains("[alert] It seems that you not connected to server, refresh table please...", g.Do("wait 4"));
        }
        using (var g = Picked(AtTable()))
        {
            g.Do(Click(Stats + "BtnSort"), Drag("CardGroup0", "HEART_4", Cards + "NewGroupObj"));
            Assert.Empty(Sent(g, "GROUP_IN_HAND_CARDS"));
        }
        using (var g = MyTurn(AtTable()))
        {
            // The push of my own discard ends my turn while the drop popup is still open, so its
            // drop button is then refused.
            g.Do(Click(Stats + "BtnDrop"), Push("FINISH_PLAYER_TURN.my-discard.json"), "wait 0.5");
            Assert.Contains("[info] Your turn has been over! Try on next turn.", g.Do(Click(Stats + "DropPopupBox/BtnDropPopup")));
            Assert.Empty(Sent(g, "DROP"));
        }
        using (var g = Join(new Game().Packet("GAME_TABLE_EVENT.TAKE_SEAT.json",
                   "{\"errorCode\":\"3\",\"message\":\"Table is full\",\"responsePacket\":{\"tableId\":\"T5001\"}}").Login()))
        {
            Assert.Contains("[alert] Table is full", g.Output);
            g.Do(Click(Alert + "BtnOk"), "wait 0.5");
            Assert.Equal("GamePlayContainer\n", g.Show(Lobby + "GamePlayContainer").Replace("\r", ""));
        }
    }

    // the seconds counter of the table's timers stops even with a delayed task on the same object; a sound that fails
    // to download is reported as missing and not kept
    [Fact]
    public void TimersStopAndAFailedSoundIsNotKept()
    {
        using var g = new Game();
        var timer = new UnityEngine.GameObject("timer");
        // A delayed task 30 s out, longer than the whole test, shares the object with the counter.
        // Stopping the counter must not depend on that task.
        KpCommon_Mono_Functions.ExecuteAfterTime(timer, 30, kpObj => { });
        int ticks = 0;
        KpCommon_Mono_Functions.StartSecondsCounter(timer, seconds => ticks++);
        g.Do("wait 2.5");
        KpCommon_Mono_Functions.StopSecondsCounter(timer);
        // Ticks are counted up to the stop; three more seconds must add none.
        int stopped = ticks;
        g.Do("wait 3");
        Assert.Equal(stopped, ticks);

        const string sound = "https://gamehost.example/admin/uploads/gift_horn.mp3";
        UnityEngine.AudioSource clip = null;
        bool answered = false;
        // The download is expected to fail. The callback still runs, with a null clip, and nothing
        // is cached under the url.
        new KpCommon_Mono_Functions().Download_Audio_With_Url(timer, sound, sound, (audioSource, url) => { answered = true; clip = audioSource; });
        g.Do("wait 1");
        Assert.True(answered);
        Assert.Null(clip);
        Assert.Null(AudioCacheUtils.GetCachedAudio(sound));
    }

    // the toss won by me is told as "YOU"
    [Fact]
    public void TossWonByMe()
    {
        using var g = AtTable();
        // This makes two passes. The first deletes every isCutForSeatWinner flag in the file. The
        // second puts one back in front of the SPADE cut card, my seat's SPADE_5, so the toss is
        // mine. Both strings must match the file's spacing exactly, or Replace leaves the text as
        // it was.
        var won = Variant(g, "CUT_FOR_SEAT.json", "\"isCutForSeatWinner\": true, ", "", "\"cutForSeatCard\": {\"suit\": \"SPADE\"", "\"isCutForSeatWinner\": true, \"cutForSeatCard\": {\"suit\": \"SPADE\"");
        Assert.Contains("[info] YOU  won the toss and will play first.", g.Do(Push("WAITING_FOR_GAME.json"), won, "wait 2"));
        Assert.Contains("ImgGlow", g.Show(Cards + "CutForSeatContainerObj/CutForSeatCard0"));
    }

    // a blocked chair (NOT_AVAILABLE) stays hidden and the cut and the deal still show
    [Fact]
    public void BlockedChairAtTheCutAndTheDeal()
    {
        using var g = AtTable();
        // Matching the closing bracket with its newline and indent picks only the last chair
        // entry, the one shown as Player5. That single chair turns NOT_AVAILABLE in each of the
        // three packets.
        const string last = "{\"chairStateEnum\": \"NONE\"}\n  ]", blocked = "{\"chairStateEnum\": \"NOT_AVAILABLE\"}\n  ]";
        var output = g.Do(Variant(g, "WAITING_FOR_GAME.json", last, blocked), "wait 1");
        output += g.Do(Variant(g, "CUT_FOR_SEAT.json", last, blocked), "wait 0.5");
        Assert.Contains("CutForSeatCard3\n    BtnCard [button] <CLUB_13>", g.Show(Cards + "CutForSeatContainerObj").Replace("\r", ""));
        output += g.Do("wait 1.5", Variant(g, "DEALING.json", last, blocked), "wait 4");
        // The output of all three pushes is gathered, so an exception from any of them fails the
        // test.
        Assert.DoesNotContain("[exception]", output);
        Assert.False(g.Find(T + "PlayerContainerObj/Player5").activeSelf);
        Assert.Equal("SPADE_1 SPADE_2 SPADE_3", CardsIn(g, "CardGroup0"));
    }
}
