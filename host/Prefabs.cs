// What the prefabs under Resources/ would hold (paths as the code builds them: LoadPrefab(name) = "prefabs/" + name),
// and only what the wiring can't imply (see DESIGN.md "Wiring"). Each root gets a RectTransform (code reads it).
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts;
using UniGif;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using static Host.B;

namespace Host
{
    using Player = UnityStandIn.Player;

    public static class Prefabs
    {
        /// <summary>
        /// Registers the builder under the path LoadPrefab builds, so the name must be the one the
        /// game asks for: "Panel-alert" is found as "prefabs/Panel-alert".
        /// </summary>
        static void P(string name, Func<GameObject> build) => Player.RegisterPrefab("prefabs/" + name, build);

        /// A prefab root: a UI object (RectTransform) with these components.
        static GameObject Root(string name, params Type[] comps) => Ui(Go(name, comps));

        /// <summary>
        /// T is added after the extra components and returned, so callers wire T's fields and
        /// return its gameObject as the root.
        /// </summary>
        static T RootOf<T>(string name, params Type[] extra) where T : Component => Root(name, extra).AddComponent<T>();

        public static void Register()
        {
            // a prefab's reference to a screen (GameInfo.gamePlay, MyJoinedGame.dashboard_MobileObj) stays empty
            Player.RegisterScreens(typeof(GamePlay), typeof(Dashboard_Mobile));
            P("Panel-alert", Alert);
            P("Panel-Loading-bg", () => Ui(Scenes.LoadingPanel(null, "Panel-Loading-bg").gameObject));
            P("Panel-alert-congrats", () =>
            {
                var a = RootOf<AlertViewCongratulation>("Panel-alert-congrats");
                a.TxtMessage = Add<Text>(a.gameObject, "TxtMessage");
                a.BtnOk = Btn(a.gameObject, "BtnOk", "Ok");
                return a.gameObject;
            });
            P("Panel-gameplay", GamePlayTable);
            P("Panel-setting", () => Root("Panel-setting", typeof(SettingContainer)));
            P("MyGameContainer", () => Root("MyGameContainer", typeof(MyJoinedGame)));
            P("Panel-gameplay-navigation", () => Root("Panel-gameplay-navigation", typeof(GamePlayNavigation)));
            P("Panel-game-result", () =>
            {
                var r = RootOf<GameResult>("Panel-game-result");
                r.BtnCutJoker = Btn(r.gameObject, "BtnCutJoker");
                r.parentView = Kid(r.gameObject, "parentView");
                r.childView = Off(Kid(r.gameObject, "childView", typeof(Image), typeof(ResultCell))); // row template
                return r.gameObject;
            });
            P("Panel-poolgame-score-board", () =>
            {
                var s = RootOf<PoolGameScoreBoard>("Panel-poolgame-score-board");
                // One text per seat, named TxtUserName0 to TxtUserName5 (see Texts). The count
                // matches the six seats of the table.
                s.TxtUserName = Texts(s.gameObject, "TxtUserName", 6);
                s.TxtUserScoreTotal = Texts(s.gameObject, "TxtUserScoreTotal", 6);
                return s.gameObject;
            });
            // saved inactive: its OnEnable reads the response, which the table sets before Show()
            P("Panel-points-score-board", () => Off(Root("Panel-points-score-board", typeof(PointGameScoreBoard))));
            P("Panel-discarded-card", () =>
            {
                var d = RootOf<DiscardedCards>("Panel-discarded-card");
                d.emptyGameObject = Kid(d.gameObject, "emptyGameObject");
                Label(d.emptyGameObject);
                return d.gameObject;
            });
            P("Panel-game-info", () => Root("Panel-game-info", typeof(GameInfo)));
            P("Panel-report-a-problem", () => Root("Panel-report-a-problem", typeof(ReportAProblem)));
            P("Image-Card", () =>
            {
                var card = CardView(null, "Image-Card");
                var item = card.gameObject.AddComponent<DragAndDropItem>();
                // set when a drag begins, empty in the asset: the dragged item, its icon and its cell (inactive placeholders)
                item.draggedItem = item;
                item.icon = Off(Kid(card.gameObject, "icon"));
                item.sourceCell = Off(Add<DragAndDropCell>(card.gameObject, "sourceCell"));
                return card.gameObject;
            });

            // table-view cells (RegisterTableViewCell(tableView, reuseId, prefabName))
            P("MenuCell", () => Root("MenuCell", typeof(MenuCell)));
            P("MyGamesCell", () =>
            {
                var c = RootOf<MyGamesCell>("MyGamesCell");
                Each<Button>(c, c.gameObject, (p, n) => Btn(p, n, ""));
                return c.gameObject;
            });
            P("TOURNAMENT_CELL", () =>
            {
                var c = RootOf<TournamentListCell>("TOURNAMENT_CELL");
                c.BtnAction = Btn(c.gameObject, "BtnAction", "");
                return c.gameObject;
            });
            P("ChatCell", () => Root("ChatCell", typeof(ChatCell)));
            P("GiftCell", () => Root("GiftCell", typeof(GiftCell)));
            P("PointGameScoreCell-row", () =>
            {
                var c = RootOf<PointGameScoreCell>("PointGameScoreCell-row");
                c.TxtUserScore = Texts(c.gameObject, "TxtUserScore", 6);
                return c.gameObject;
            });
            P("PoolGameScoreCell-row", () =>
            {
                var c = RootOf<PoolGameScoreCell>("PoolGameScoreCell-row");
                c.TxtUserScore = Texts(c.gameObject, "TxtUserScore", 6);
                return c.gameObject;
            });
            // cells of the desktop lobby (Dashboard_Web)
            P("GameListCell", () => Root("GameListCell", typeof(Image), T("GameListCell")));
            P("GTabCell", () => Root("GTabCell", typeof(Image), T("GameTabCell")));
        }

        /// <summary>
        /// Makes n children named name plus index, in order. For example, ("TxtUserScore", 6) gives
        /// TxtUserScore0 … TxtUserScore5, and the array keeps that order.
        /// </summary>
        static Text[] Texts(GameObject parent, string name, int n) =>
            Enumerable.Range(0, n).Select(i => Add<Text>(parent, name + i)).ToArray();

        static GameObject Alert()
        {
            var a = RootOf<AlertView>("Panel-alert");
            var g = a.gameObject;
            a.tvHeader = Add<Text>(g, "tvHeader");
            a.TxtMessage = Add<Text>(g, "TxtMessage");
            a.BtnOk = Btn(g, "BtnOk", "Ok");
            a.BtnOk2 = Btn(g, "BtnOk2", "Ok");
            a.BtnCancel = Btn(g, "BtnCancel", "Cancel");
            a.btnTimer = Btn(g, "btnTimer", "");
            return g;
        }

        /// A card as Image-Card holds it: the two card buttons (with their Images), the glow (Image + Animator), images.
        static Card CardView(GameObject parent, string name)
        {
            // With no parent the card is its own UI root (Image-Card). With one it is a child, as
            // for the cut-for-seat cards.
            var go = parent == null ? Ui(Go(name)) : Kid(parent, name);
            var card = go.AddComponent<Card>();
            // Every card starts with the unselected tag.
            go.tag = "CARD_NOT_SELECTED";
            card.BtnCard = Btn(go, "BtnCard");
            card.BtnCardUp = Btn(go, "BtnCardUp");
            card.ImgGlow = Off(Add<Image>(go, "ImgGlow", typeof(Animator))); // shown while it glows
            card.ImgLoader = Off(Add<Image>(go, "ImgLoader"));
            return card;
        }

        // ---- the table (root GamePlay) -----------------------------------------------------------
        static GameObject GamePlayTable()
        {
            var gp = RootOf<GamePlay>("Panel-gameplay");
            var g = gp.gameObject;
            gp.Canvas_For_PopupContainerObj = Add<Canvas>(g, "Canvas_For_PopupContainerObj"); // the first Canvas below the root
            Kid(g, "DragAndDropCanvas", typeof(Canvas)); // found by name (DragAndDropItem)

            gp.InfoMsgObj = Add<InfoMsg>(g, "InfoMsgObj");
            var stats = gp.buttonStats = Add<ButtonStats>(g, "buttonStats");
            // The popup starts hidden. Its confirm and close buttons are its children, so they
            // hide with it.
            stats.DropPopupBox = Off(Kid(stats.gameObject, "DropPopupBox"));
            stats.BtnDropPopup = Btn(stats.DropPopupBox, "BtnDropPopup", "Drop"); // the popup's confirm
            var dropClose = stats.DropPopupBox.AddComponent<Drop_Go_Popup>(); // the popup's close
            dropClose.DropPopup = stats.DropPopupBox;
            dropClose.btnClose = Btn(stats.DropPopupBox, "btnClose", "Close");

            // six seats
            var pc = gp.PlayerContainerObj = Add<PlayerContainer>(g, "PlayerContainerObj");
            var cards = gp.CardsContainerObj = Add<CardsContainer>(g, "CardsContainerObj");
            // The Animator is added with the component and read back on the next line, since the
            // container uses its own field.
            var cut = cards.CutForSeatContainerObj = Add<CutForSeatContainer>(cards.gameObject, "CutForSeatContainerObj", typeof(Animator));
            cut.Animator = cut.GetComponent<Animator>();
            // Both lists are created empty before the loop fills them side by side:
            // CutForSeatCards[i] is the cut card of PlayerList[i].
            cut.CutForSeatCards = new List<Card>();
            pc.PlayerList = new List<global::Player>();
            // Six seats. SeatPositions and the six-entry gift arrays below must keep the same
            // count and order.
            for (int i = 0; i < 6; i++)
            {
                var cutCard = CardView(cut.gameObject, "CutForSeatCard" + i);
                cut.CutForSeatCards.Add(cutCard);
                pc.PlayerList.Add(Seat(pc.gameObject, "Player" + i, cutCard));
                pc.PlayerList[i].transform.localPosition = SeatPositions[i]; // me at the bottom, the others around the table
            }
            // the gift images show only while a gift flies or plays (PlayerContainer.SetGiftAnim)
            pc.ArrGiftGifImage = Enumerable.Range(0, 6).Select(i => Off(Add<UniGifImage>(pc.gameObject, "GiftGifImage" + i))).ToArray();
            // Index i of both gift arrays belongs to seat i.
            pc.ArrGiftImage = Enumerable.Range(0, 6).Select(i => Off(Add<Image>(pc.gameObject, "GiftImage" + i))).ToArray();

            // the deck: one GameObject with its Animator and the three animation scripts its clip events call
            var deck = cards.DeckCardsContainerObj = Add<DeckCardsContainer>(cards.gameObject, "DeckCardsContainerObj",
                typeof(Animator), typeof(CutJokerAnimation), typeof(OpenCardAnimation), typeof(DeckAdjustAnim));
            // The scripts were added with the deck, so each is read back and given the deck as its
            // container.
            deck.CutJokerAnimationObj = deck.GetComponent<CutJokerAnimation>();
            deck.OpenCardAnimationObj = deck.GetComponent<OpenCardAnimation>();
            deck.DeckAdjustAnimObj = deck.GetComponent<DeckAdjustAnim>();
            deck.CutJokerAnimationObj.DeckCardsContainerObj = deck;
            deck.OpenCardAnimationObj.DeckCardsContainerObj = deck;
            deck.DeckAdjustAnimObj.DeckCardsContainerObj = deck;
            // Both glows need an Animator. DeckCardsContainer.Start and FINISH_PLAYER_TURN read it
            // and set enabled without a null check.
            deck.ImgClosedDeckGlow = Add<Image>(deck.gameObject, "ImgClosedDeckGlow", typeof(Animator));
            deck.ImgOpenDeckGlow = Add<Image>(deck.gameObject, "ImgOpenDeckGlow", typeof(Animator));
            deck.BtnClosedDeck = Btn(deck.gameObject, "BtnClosedDeck");
            deck.BtnOpenDeck = Btn(deck.gameObject, "BtnOpenDeck");
            deck.BtnDiscardedCards = Btn(deck.gameObject, "BtnDiscardedCards");
            // the loaders show only while a pick waits for its answer
            deck.ImgLoaderClosedDeck = Off(Add<Image>(deck.gameObject, "ImgLoaderClosedDeck"));
            deck.ImgLoaderOpenDeck = Off(Add<Image>(deck.gameObject, "ImgLoaderOpenDeck"));
            deck.ImgOpenCardHint = Add<Image>(deck.gameObject, "ImgOpenCardHint"); // its label: "OPEN DECK" / "BLIND DECK"
            // SetNext_OpenDeck_Card writes the hint through GetComponentInChildren<Text>(), so a
            // Text must sit below the hint.
            Label(deck.ImgOpenCardHint.gameObject);

            cards.NewGroupObj = Add<ColliderCell>(cards.gameObject, "NewGroupObj");
            cards.FinishSlotObj = Add<ColliderCell>(cards.gameObject, "FinishSlotObj");
            cards.DiscardSlotObj = Add<ColliderCell>(cards.gameObject, "DiscardSlotObj");
            // The meld panel starts hidden. Its message and button are children, so they show and
            // hide with it.
            cards.gameObjectMeldCard = Off(Kid(cards.gameObject, "gameObjectMeldCard"));
            cards.tvMeldCardMessage = Add<Text>(cards.gameObjectMeldCard, "tvMeldCardMessage"); // the meld panel's message and button
            cards.BtnSendMeldCards = Btn(cards.gameObjectMeldCard, "BtnSendMeldCards", "Declare");
            // the hand, and on it the drop area of the cards dragged in it (DragAndDropItem finds it among the card's parents)
            cards.UserCardsContainerObj = Add<UserCardsContainer>(cards.gameObject, "UserCardsContainerObj", typeof(DragAndDropCell));

            // The chat, gift and profile panels start hidden.
            gp.chatBox = Off(Add<ChatBox>(g, "chatBox"));
            gp.giftBox = Off(Add<GiftBox>(g, "giftBox"));
            gp.userProfileView = Off(Add<UserProfileView>(g, "userProfileView"));
            return g;
        }

        /// <summary>
        /// One local position per seat, in PlayerContainerObj units: 0 at bottom centre, 1 and 2 on
        /// the left, 3 at top centre, 4 and 5 on the right. Seat i takes entry i.
        /// </summary>
        static readonly Vector3[] SeatPositions =
        {
            new Vector3(0, -260, 0), new Vector3(-520, -80, 0), new Vector3(-520, 160, 0),
            new Vector3(0, 260, 0), new Vector3(520, 160, 0), new Vector3(520, -80, 0),
        };

        /// A seat: its Animator beside it, its own images, texts, bubble, gift animation, timer ring and two timer texts.
        static global::Player Seat(GameObject parent, string name, Card cutCard)
        {
            // The Animator comes with the seat and is read back into p.Animator.
            var p = Add<global::Player>(parent, name, typeof(Animator));
            var go = p.gameObject;
            p.Animator = go.GetComponent<Animator>();
            p.CutForSeatCard = cutCard;
            // All four tint colours start white.
            p.SpriteR_Avatar_Color = p.TxtM_UserName_Color = p.ImgTimerCircle_Color = p.ImgDealerIcon_Color = Color.white;
            // the timer texts beside the timer ring: EndTurn hides timeView, then writes both texts (found only when active)
            p.timeView = Kid(go, "timeView");
            p.actualTime = Kid(go, "actualTime");
            Label(p.actualTime);
            p.extraTime = Kid(go, "extraTime");
            Label(p.extraTime);
            p.TxtBuble = Off(Add<TextBuble>(go, "TxtBuble")); // shown 3 s for a chat message
            p.BtnViewProfile = Btn(go, "BtnViewProfile");
            p.giftMoveAnim = Off(Add<GiftMoveAnim>(go, "giftMoveAnim")); // shown while a gift flies
            return p;
        }
    }
}
