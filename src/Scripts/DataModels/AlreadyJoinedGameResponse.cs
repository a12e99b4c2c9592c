/*
 * Holds the server's lists of games and tournaments the user has already joined, and looks one up
 * by table id. FindGameById searches the game list first. If nothing matches, it falls back to
 * FindTournamentById and wraps a found tournament in a new AlreadyJoinedGameBean with the same
 * table id, token and game packet, so callers handle both kinds alike. Either lookup returns null
 * when the packet or its list is null, or when no id matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AlreadyJoinedGameResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    /// <summary>
    /// When the match comes from a tournament, the returned bean is a new object rather than a list
    /// entry; for example, a tournament with tableId "T1" yields a fresh bean whose three fields
    /// are taken from that tournament.
    /// </summary>
    public AlreadyJoinedGameBean FindGameById(string pTableId)
    {
        AlreadyJoinedGameBean foundedGame = null;
        if (responsePacket != null && responsePacket.alreadyJoinedGameBeans != null)
        {
            foreach (AlreadyJoinedGameBean game in responsePacket.alreadyJoinedGameBeans)
            {
                // Entries with a null tableId are skipped; matching uses exact, case-sensitive
                // string equality, and the first match wins.
                if (game.tableId != null && game.tableId.Equals(pTableId))
                {
                    foundedGame = game;
                    break;
                }
            }
        }

        AlreadyJoinedTournamentBeans tournament = null;
        if (foundedGame == null)
        {
            tournament = FindTournamentById(pTableId);
            if (tournament != null)
            {
                foundedGame = new AlreadyJoinedGameBean();
                foundedGame.tableId = tournament.tableId;
                foundedGame.userGameToken = tournament.userGameToken;
                foundedGame.responsePacket = tournament.responsePacket;
            }
        }

        return foundedGame;
    }
    public AlreadyJoinedTournamentBeans FindTournamentById(string pTableId)
    {
        AlreadyJoinedTournamentBeans foundedGame = null;
        if (responsePacket == null || responsePacket.alreadyJoinedTournamentBeans == null)
        {
            return foundedGame;
        }
        foreach (AlreadyJoinedTournamentBeans game in responsePacket.alreadyJoinedTournamentBeans)
        {
            if (game.tableId != null && game.tableId.Equals(pTableId))
            {
                foundedGame = game;
                break;
            }
        }

        return foundedGame;
    }
    /// <summary>
    /// Returns null for every instance.
    /// </summary>
    public Sfs2X.Entities.Data.ISFSObject ToISFSObj()
    {
        return null;
    }

    [Serializable]
    public class ResponsePacket : BaseDataModel
    {
        public List<AlreadyJoinedGameBean> alreadyJoinedGameBeans;
        public List<AlreadyJoinedTournamentBeans> alreadyJoinedTournamentBeans;
    }

    [Serializable]
    public class AlreadyJoinedGameBean : BaseDataModel
    {
        public string tableId;
        public string userGameToken;
        public GameListResponse.ResponsePacket responsePacket;
    }

    [Serializable]
    public class AlreadyJoinedTournamentBeans : BaseDataModel
    {
        public string tableId;
        public string userGameToken;
        public GameListResponse.ResponsePacket responsePacket;
    }
}
