/*
 * Models a game-table event payload from the server: status strings plus a ResponsePacket with the
 * table, its chairs and an optional live Game carrying timers, card state and per-player data.
 * Most queries go through TableChairList, whose methods scan chairs in list order, skip any chair
 * whose player or userDetails is missing, and return the first match or every match. The outer
 * Get_ methods delegate to it after checking that tableChairList is present, and for the event
 * player that liveGame is present too; they assume responsePacket itself is set. Players are
 * matched on userDetails.access_token, and KpGlobalData.Get_Self_RecordId() supplies the local
 * player's id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class GameTableResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public string eventType;
    /// <summary>
    /// Holds all the table data; the Get_ helpers at the bottom dereference it without a null
    /// check, so it must be populated before they are called.
    /// </summary>
    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string tableId;
        public string tableStatus;
        public Timer timer;
        public TableChairList tableChairList;
        public int roundCounter;
        public int GAME_WAITING_MAX_TIME;

        /// <summary>
        /// Get_Event_PlayerModel returns null while this is null, even if the chairs are filled.
        /// </summary>
        public Game liveGame;

        public string lastLeavedUser_RecordId;

        public string message;

        public string rejoinedUser_RecordId;
        public GameListResponse.ResponsePacket gameDetail;
    }

    [System.Serializable]
    public class Game
    {

        public int CUT_FOR_SEAT_MAX_TIME;
        public int DEAL_MAX_TIME;
        public int PLAYER_TURN_MAX_TIME;
        public int PLAYER_TURN_EXTRA_TIME;
        public int AUTO_PLAY_CONFIRMATION_TIME;
        public int AUTO_PLAY_MAX_TURN;
        public int DECLARE_STATE_MAX_TIME;
        public int RESULT_STATE_MAX_TIME;
        public string gameId;
        public Timer timer;
        public string gameStatus;
        public string eventType;
        public RunningGamePlayerList playerList;

        public GameCards gameCards;
        public BaseStateModel baseStateModel;

        public bool isFirstTurn;

        public string poolGameWinner_RecordId;

    }

    [System.Serializable]
    public class RunningGamePlayerList
    {
        public List<PlayerModel> playerList;
    }

    [System.Serializable]
    public class BaseStateModel
    {
        public Timer timer;
        public string stateMode;
        public bool isCutForSeatFinished;
        public bool isCardDealingFinished;
        public bool isTurnStateFinished;
        public bool isDeclareStateFinished;
        public bool isResultStateFinished;
    }


    [System.Serializable]
    public class Timer
    {
        public int elapsedCounter;
    }

    [System.Serializable]
    public class PlayerModel
    {
        public string playerStatus;
        public bool turn;
        public bool leaved;
        public bool disconnected;
        public bool dealer;
        public string turnStateEnum;
        public bool isDeclareBy;
        public bool isCardValidatedBy;
        public bool isPlayerActive;
        public bool isMeldCardReceived;
        public bool isCutForSeatWinner;

        public List<CardModel> inHandCardList;

        public PlayerInfoResponse.ResponsePacket userDetails;

        public CardModel cutForSeatCard;

        public bool is_In_AutoPlayMode;

        public bool isCurrentEventPlayer;

        public string points;
        public string winnings;
        public string resultText;
        public List<CardModel> discardedCardList;
        public string totalPointsForPoolGame;
        public List<CardModel> valueCards;
        public string valueCardPointsToEarn;
        public string valueCardPointsToPay;
        public bool isPrizeWinner;
        public bool isGameWinner;


        public string displayChips;

        /// <summary>
        /// Returns winnings passed through KpCommon_Functions.ConvertBalance; the raw string stays
        /// in winnings, so setWinnings and this getter work on different forms of the value.
        /// </summary>
        public string getWinnings()
        {
            return KpCommon_Functions.ConvertBalance(winnings);
        }


        /// <summary>
        /// Stores the raw value; formatting is applied only when getWinnings is read.
        /// </summary>
        public void setWinnings(string value)
        {
            winnings = value;

        }
    }

    [System.Serializable]
    public class Chair
    {
        public string id;
        public string chairStateEnum;

        public PlayerModel player;
    }

    [System.Serializable]
    public class TableChairList
    {
        public List<Chair> chairs;

        /// <summary>
        /// Collects each seated player with userDetails, in chair order; empty chairs and players
        /// without details are skipped, so an empty table yields an empty list, not null.
        /// </summary>
        public List<PlayerModel> GetPlayers()
        {
            List<PlayerModel> vList = new List<PlayerModel>();

            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    vList.Add(lItem.player);
                }

            }

            return vList;
        }

        /// <summary>
        /// Same filter as GetPlayers, but the chair state must also equal "Playing"
        /// (case-sensitive); Equals is called on chairStateEnum, so an occupied chair with a null
        /// state throws.
        /// </summary>
        public List<PlayerModel> GetActivePlayers()
        {
            List<PlayerModel> vList = new List<PlayerModel>();

            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null && lItem.chairStateEnum.Equals("Playing"))
                {
                    vList.Add(lItem.player);
                }
            }

            return vList;
        }

        /// <summary>
        /// Returns the first player whose username equals pUserName exactly, or null; each occupied
        /// chair needs a non-null username because Equals is invoked on it.
        /// </summary>
        public PlayerModel FindPlayerByUserName(string pUserName)
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null && lItem.player.userDetails.username.Equals(pUserName))
                {
                    return lItem.player;
                }
            }
            return null;
        }
        /// <summary>
        /// Matches on userDetails.access_token, which this class uses as the player's record id;
        /// returns the first match or null.
        /// </summary>
        public PlayerModel FindPlayerByRecordId(string pRecordId)
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null && lItem.player.userDetails.access_token.Equals(pRecordId))
                {
                    return lItem.player;
                }
            }
            return null;
        }

        /// <summary>
        /// Same match rule as FindPlayerByRecordId, but returns the Chair, so the caller also gets
        /// its id and chairStateEnum.
        /// </summary>
        public Chair FindChairByRecordId(string pRecordId)
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null && lItem.player.userDetails.access_token.Equals(pRecordId))
                {
                    return lItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Stops at the first chair holding the record id and returns true only if that chair is
        /// "Playing". Example: a player found in a chair with any other state gives false even if a
        /// later chair also matches; an unseated player gives false.
        /// </summary>
        public Boolean Check_If_Player_Is_In_Game(string pRecordId)
        {
            Boolean vIn_Game_Flag = false;

            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null && lItem.player.userDetails.access_token.Equals(pRecordId))
                {
                    if (lItem.chairStateEnum.Equals("Playing"))
                    {
                        vIn_Game_Flag = true;
                    }

                    break;
                }
            }

            return vIn_Game_Flag;
        }

        /// <summary>
        /// Returns the first player with turn set; if several are flagged, chair order decides, and
        /// null means no one holds the turn.
        /// </summary>
        public PlayerModel GetTurnPlayer()
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.turn)
                    {
                        return lItem.player;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first player flagged isCutForSeatWinner, or null.
        /// </summary>
        public PlayerModel GetCutForSeatWinner()
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.isCutForSeatWinner)
                    {
                        return lItem.player;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first player flagged isCurrentEventPlayer, or null; Get_Event_PlayerModel
        /// relies on this.
        /// </summary>
        public PlayerModel GetCurrentEventPlayer()
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.isCurrentEventPlayer)
                    {
                        return lItem.player;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first player flagged isCardValidatedBy, or null.
        /// </summary>
        public PlayerModel GetValidateByPlayer()
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.isCardValidatedBy)
                    {
                        return lItem.player;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Collects every player with isMeldCardReceived set, in chair order; an empty list means
        /// none have it yet.
        /// </summary>
        public List<PlayerModel> GetFinishedResultPlayers()
        {
            List<PlayerModel> vPlayers = new List<PlayerModel>();

            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.isMeldCardReceived)
                    {
                        vPlayers.Add(lItem.player);
                    }
                }

            }

            return vPlayers;
        }

        /// <summary>
        /// Compares each access_token with KpGlobalData.Get_Self_RecordId(), so the result depends
        /// on that global being set; returns null if the local player is not seated.
        /// </summary>
        public PlayerModel GetSelfPlayerModel()
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId()))
                    {
                        return lItem.player;
                    }
                }

            }

            return null;
        }



        /// <summary>
        /// Chair counterpart of GetSelfPlayerModel, using the same id comparison.
        /// </summary>
        public Chair GetSelfChairModel()
        {
            foreach (Chair lItem in chairs)
            {
                if (lItem != null && lItem.player != null && lItem.player.userDetails != null)
                {
                    if (lItem.player.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId()))
                    {
                        return lItem;
                    }
                }

            }

            return null;
        }

    }


    [System.Serializable]
    public class CardModel : BaseDataModel
    {

        public int index;
        public string suit;
        public int rank;
        public int groupId;

        public bool isCutJoker;

        /// <summary>
        /// True when isCutJoker is set or the suit is "JOKER"; if isCutJoker is false, suit must be
        /// non-null because Equals is called on it.
        /// </summary>
        public Boolean isJoker()
        {
            Boolean vJoker_Flag = isCutJoker;

            if (!vJoker_Flag && suit.Equals("JOKER"))
            {
                vJoker_Flag = true;
            }

            return vJoker_Flag;

        }

        /// <summary>
        /// Ignores isCutJoker, so a card made wild by the cut returns false here but true from
        /// isJoker.
        /// </summary>
        public Boolean isPrintedJoker()
        {
            Boolean vJoker_Flag = false;

            if (suit.Equals("JOKER"))
            {
                vJoker_Flag = true;
            }
            return vJoker_Flag;
        }

        /// <summary>
        /// Builds the sprite key from the suit, an underscore and the rank number; for example,
        /// rank 12 gives a key ending in "_12".
        /// </summary>
        public Sprite LoadCard()
        {
            return KpCommon_Mono_Functions.LoadCard(suit + "_" + rank);
        }


        /// <summary>
        /// Copies the five card fields into a new instance, so later edits to the copy leave this
        /// card unchanged.
        /// </summary>
        public CardModel Clone()
        {
            return new CardModel
            {
                index = this.index,
                suit = this.suit,
                rank = this.rank,
                groupId = this.groupId,
                isCutJoker = this.isCutJoker
            };
        }


        /// <summary>
        /// Jokers of either kind score 0, rank 1 and ranks above 10 score 10, and every other rank
        /// scores its own value. Example: rank 7 gives 7, rank 12 gives 10, rank 1 gives 10, and a
        /// cut joker of rank 5 gives 0.
        /// </summary>
        public int getCardScore()
        {
            int vScore = 0;

            if (!isJoker())
            {
                vScore = rank;
                if (rank == 1 || rank > 10)
                {
                    vScore = 10;
                }
            }
            return vScore;
        }
    }

    [System.Serializable]
    public class GameCards
    {
        public CardModel cutJoker;

        public CardModel nextCard_In_OpenDeck_Top1;
        public CardModel nextCard_In_OpenDeck_Top2;
        public CardModel nextCard_In_ClosedDeck;

        public UserCard declareCard_By_User;

        public UserCard pickedCard_By_User;
        public UserCard discardedCard_By_User;

        public List<CardModel> openDeckExpose = new List<CardModel>();
    }



    [System.Serializable]
    public class UserCard
    {
        public string recordId;
        public CardModel cardModel;
        public Boolean isPickedFromClosedDeck;
        public Boolean isDeclare;
    }


    [System.Serializable]
    public class InHandCardList : BaseDataModel
    {
        public List<CardModel> inHandCardList;
    }


    /// <summary>
    /// Looks up a player through FindPlayerByRecordId; returns null when tableChairList is missing
    /// or no seat matches.
    /// </summary>
    public GameTableResponse.PlayerModel Get_PlayerModel(string pRecordId)
    {
        GameTableResponse.PlayerModel vPlayerModel = null;

        if (this.responsePacket.tableChairList != null)
        {
            vPlayerModel = this.responsePacket.tableChairList.FindPlayerByRecordId(pRecordId);
        }

        return vPlayerModel;
    }

    /// <summary>
    /// Same lookup, keyed on KpGlobalData.Get_Self_RecordId().
    /// </summary>
    public GameTableResponse.PlayerModel Get_Self_PlayerModel()
    {
        GameTableResponse.PlayerModel vPlayerModel = null;

        if (this.responsePacket.tableChairList != null)
        {
            vPlayerModel = this.responsePacket.tableChairList.FindPlayerByRecordId(KpGlobalData.Get_Self_RecordId());
        }

        return vPlayerModel;
    }

    /// <summary>
    /// Needs a live game as well as chairs; if either is missing it returns null without scanning.
    /// </summary>
    public GameTableResponse.PlayerModel Get_Event_PlayerModel()
    {
        GameTableResponse.PlayerModel vPlayerModel = null;

        if (this.responsePacket.liveGame != null && this.responsePacket.tableChairList != null)
        {
            vPlayerModel = this.responsePacket.tableChairList.GetCurrentEventPlayer();
        }

        return vPlayerModel;
    }
}
