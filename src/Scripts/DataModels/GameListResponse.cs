/*
 * Holds the server's list of game tables and narrows it by field. Each Filter_ method walks the
 * list it is given and returns a new list, in the same order, holding the entries whose field
 * equals the given value. The Get_ helpers chain these filters; for example, Get_Deal_4_GameList
 * keeps "Deals" games with the given blindRummy value and then those whose deals is "4". All of
 * these work on the pGameList argument, not on this object's responsePacket. String comparisons
 * are exact and case-sensitive, and an entry whose compared field is null throws. GetGameWithID
 * looks up one table by its token.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameListResponse : BaseDataModel {
    public string errorCode;
    public string success;
    public string message;
    public List<ResponsePacket> responsePacket;


    /// <summary>
    /// Blind points games are dropped because blindRummy is fixed at 0. For example, from
    /// [Points/13/0, Points/21/0, Points/13/1] only the first entry remains.
    /// </summary>
    public List<ResponsePacket> Get_PointsRummy_13Cards_GameList(List<ResponsePacket> pGameList)
    {
        pGameList = Filter_GameList_With_GameSubType(pGameList, "Points" , 0);
        pGameList = Filter_GameList_With_CardSize(pGameList, "13");

        return pGameList;
    }    
    /// <summary>
    /// Only poolGameType is checked, so every gameType and seat count passes.
    /// </summary>
    public List<ResponsePacket> Get_Pool_101_GameList(List<ResponsePacket> pGameList)
    {
        pGameList = Filter_GameList_With_PoolGameType(pGameList, "101");

        return pGameList;
    }
    public List<ResponsePacket> Get_Pool_201_GameList(List<ResponsePacket> pGameList)
    {
        pGameList = Filter_GameList_With_PoolGameType(pGameList, "201");

        return pGameList;
    }
    /// <summary>
    /// seats is compared as a string, so the caller passes text such as "6" rather than a number.
    /// </summary>
    public List<ResponsePacket> gameListBySeats(List<ResponsePacket> pGameList , string seats)
    {
        pGameList = Filter_GameList_With_SeatSize(pGameList , seats);
        return pGameList;
    }

    /// <summary>
    /// Keeps "Deals" games whose blindRummy exactly equals isBlindRummy, then those whose deals is
    /// "2".
    /// </summary>
    public List<ResponsePacket> Get_Deal_2_GameList(List<ResponsePacket> pGameList, int isBlindRummy)
    {
        pGameList = Filter_GameList_With_GameSubType(pGameList, "Deals" , isBlindRummy);
        pGameList = Filter_GameList_With_NumOfDeals(pGameList, "2");

        return pGameList;
    }
    public List<ResponsePacket> Get_Deal_4_GameList(List<ResponsePacket> pGameList , int isBlindRummy)
    {
        pGameList = Filter_GameList_With_GameSubType(pGameList, "Deals" , isBlindRummy);
        pGameList = Filter_GameList_With_NumOfDeals(pGameList, "4");

        return pGameList;
    }
    public List<ResponsePacket> Get_Deal_6_GameList(List<ResponsePacket> pGameList, int isBlindRummy)
    {
        pGameList = Filter_GameList_With_GameSubType(pGameList, "Deals", isBlindRummy);
        pGameList = Filter_GameList_With_NumOfDeals(pGameList, "6");

        return pGameList;
    }

    /// <summary>
    /// Keeps entries whose gameType is exactly "Cash".
    /// </summary>
    public List<ResponsePacket> Get_Cash_GameList(List<ResponsePacket> pGameList)
    {
        return Filter_GameList_With_GameType(pGameList, "Cash");
    }

    /// <summary>
    /// Keeps entries whose gameType is exactly "Practice".
    /// </summary>
    public List<ResponsePacket> Get_Practice_GameList(List<ResponsePacket> pGameList)
    {
        return Filter_GameList_With_GameType(pGameList, "Practice");
    }

    /// <summary>
    /// An empty list gives an empty result; a null list throws when the loop starts.
    /// </summary>
    public List<ResponsePacket> Filter_GameList_With_GameType(List<ResponsePacket> pGameList , string pGameType)
    {
        List<ResponsePacket> FilteredGameList = new List<ResponsePacket>();

        foreach (ResponsePacket game in pGameList)
        {
            if (game.gameType.Equals(pGameType))
            {
                FilteredGameList.Add(game);
            }
        }

        return FilteredGameList;
    }

    /// <summary>
    /// Filters in two passes, first by subtype and then by blindRummy; the result matches a single
    /// pass that checks both conditions.
    /// </summary>
    public List<ResponsePacket> Filter_GameList_With_GameSubType(List<ResponsePacket> pGameList , string pGameSubType , int isBlindRummy)
    {
        List<ResponsePacket> FilteredGameList = new List<ResponsePacket>();

        foreach (ResponsePacket game in pGameList)
        {
            if (game.gameSubType.Equals(pGameSubType))
            {
                FilteredGameList.Add(game);
            }
        }

        List<ResponsePacket> FilteredGameList2 = new List<ResponsePacket>();
        foreach (ResponsePacket game in FilteredGameList)
        {
            if (game.blindRummy == isBlindRummy)
            {
                FilteredGameList2.Add(game);
            }
        }

        return FilteredGameList2;
    }

    public List<ResponsePacket> Filter_GameList_With_PoolGameType(List<ResponsePacket> pGameList ,  string pPoolGameType)
    {
        List<ResponsePacket> FilteredGameList = new List<ResponsePacket>();

        foreach (ResponsePacket game in pGameList)
        {
            if (game.poolGameType.Equals(pPoolGameType))
            {
                FilteredGameList.Add(game);
            }
        }

        return FilteredGameList;
    }

    /// <summary>
    /// Private; inside this class only the three deal helpers call it.
    /// </summary>
    private List<ResponsePacket> Filter_GameList_With_NumOfDeals(List<ResponsePacket> pGameList, string pNumDeals)
    {
        List<ResponsePacket> FilteredGameList = new List<ResponsePacket>();

        foreach (ResponsePacket game in pGameList)
        {
            if (game.deals.Equals(pNumDeals))
            {
                FilteredGameList.Add(game);
            }
        }

        return FilteredGameList;
    }

    public List<ResponsePacket> Filter_GameList_With_SeatSize(List<ResponsePacket> pGameList, string pNumSeats)
    {
        List<ResponsePacket> FilteredGameList = new List<ResponsePacket>();

        foreach (ResponsePacket game in pGameList)
        {
            if (game.seats.Equals(pNumSeats))
            {
                FilteredGameList.Add(game);
            }
        }

        return FilteredGameList;
    }

    /// <summary>
    /// Private; inside this class only the points helper calls it.
    /// </summary>
    private List<ResponsePacket> Filter_GameList_With_CardSize(List<ResponsePacket> pGameList, string pNumCards)
    {
        List<ResponsePacket> FilteredGameList = new List<ResponsePacket>();

        foreach (ResponsePacket game in pGameList)
        {
            if (game.numberOfCards.Equals(pNumCards))
            {
                FilteredGameList.Add(game);
            }
        }

        return FilteredGameList;
    }

    /// <summary>
    /// Returns the first entry whose token equals id, or null when none does; an entry with a null
    /// token throws.
    /// </summary>
    public ResponsePacket GetGameWithID(List<ResponsePacket> pGameList, string id)
    {
        ResponsePacket foundedGame = null;

        foreach (ResponsePacket game in pGameList)
        {
            if (game.token.Equals(id))
            {
                foundedGame = game;
                break;
            }
        }

        return foundedGame;
    }


    [Serializable]
    public class ResponsePacket
    {
        /// <summary>
        /// Sent to the server under the key recordId, and used as the id by GetGameWithID.
        /// </summary>
        public string token;
        public string gameType;
        public string gameTitle;
        public string gameSubType;
        public string numberOfCards;
        public string numberOfDeck;
        public string seats;
        public float pointValue;
        public string entryFee;
        public string poolGameType;
        public string poolDealPrize;
        public string prizeAfterDeduction;
        public string deals;
        /// <summary>
        /// Defaults to "0" so the count is never null when it is sent.
        /// </summary>
        public string activePlayers = "0";
        public bool isSelected;
        public long actual_deals;
        public int rummyWithJoker = 1;
        public string dropCount;
        public string middleDropCount;
        public string fullDropCount;

        /// <summary>
        /// Compared against the isBlindRummy argument by the subtype filter.
        /// </summary>
        public int blindRummy;

        /// <summary>
        /// The stored value is passed through ConvertBalance each time it is read; setEntryFee
        /// stores the raw value.
        /// </summary>
        public string getEntryFee()
        {
            return KpCommon_Functions.ConvertBalance(entryFee);
        }

        public void setEntryFee(string value)
        {
            entryFee = value;
        }

        /// <summary>
        /// Sends the fields as strings only. pointValue uses float.ToString, which follows the
        /// current culture, and entryFee goes out in its converted form. isSelected, actual_deals,
        /// rummyWithJoker, the drop counts and blindRummy are not included.
        /// </summary>
        public Sfs2X.Entities.Data.ISFSObject ToISFSObj()
        {
            Sfs2X.Entities.Data.ISFSObject data = new Sfs2X.Entities.Data.SFSObject();
            data.PutUtfString("recordId", token);
            data.PutUtfString("gameType", gameType);
            data.PutUtfString("gameTitle", gameTitle);
            data.PutUtfString("gameSubType", gameSubType);
            data.PutUtfString("numberOfCards", numberOfCards);
            data.PutUtfString("numberOfDeck", numberOfDeck);
            data.PutUtfString("seats", seats);
            data.PutUtfString("pointValue", pointValue.ToString());
            data.PutUtfString("entryFee", getEntryFee());
            data.PutUtfString("poolGameType", poolGameType);
            data.PutUtfString("poolDealPrize", poolDealPrize);
            data.PutUtfString("prizeAfterDeduction", prizeAfterDeduction);
            data.PutUtfString("deals", deals);
            data.PutUtfString("activePlayers", activePlayers);
            return data;
        }
    }
}
