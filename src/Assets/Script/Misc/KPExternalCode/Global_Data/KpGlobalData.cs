/*
 * Holds session values in static fields shared across the program: the player response, game
 * identifiers and the last GPS fix.
 */
using UnityEngine;

public class KpGlobalData : KpBaseMono
{
    public static PlayerInfoResponse PlayerInfoData;
    static string GameToken;
    public static string GameId;
    public static string UserAccessToken;
    public static string GameType = "Cash";
    public static string latitude = "0";
    public static string longitude = "0";
    public static string message = null;

    public static string Get_Self_RecordId()
    {
        if (PlayerInfoData != null)
        {
            if (PlayerInfoData.responsePacket != null)
            {
                // Returns the response packet's access_token, or an empty string when the player
                // data or its packet is null.
                return PlayerInfoData.responsePacket.access_token;
            }
        }
        return "";
    }

    public static string GetGameToken()
    {
        return GameToken;
    }

    public static void SetGlobalData(string gameToken, string gameID, string userToken, string gameType)
    {
        // A null argument keeps the previous value, so callers can update one field at a time; an
        // empty string still overwrites.
        if (gameToken != null)
            GameToken = gameToken;
        if (gameID != null)
            GameId = gameID;
        if (userToken != null)
            UserAccessToken = userToken;
        if (gameType != null)
            GameType = gameType;
    }
}
