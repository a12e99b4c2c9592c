/*
 * Sends dashboard requests to the server on behalf of the signed-in player. Each method builds its
 * request, using fields read from KpGlobalData.PlayerInfoData.responsePacket where it needs player
 * data, and hands it with the caller's callback to KpServerManager.Instance, which delivers the
 * response through that callback. The game and tournament list calls pass a null request. Every
 * other call reads the stored player packet, so that packet must be loaded before those methods
 * run. The header and footer panels derive from this class.
 */
using System;
using UnityEngine;

public class BaseDashboard : KpBaseMono
{
    public void FetchGameList(Action<GameListResponse> pCallback)
    {
        KpServerManager.Instance.GameListRequest(null, pCallback);
    }

    public void FetchTournamentList(Action<TournamentListResponse> pCallback)
    {
        KpServerManager.Instance.TournamentListRequest(null, pCallback);
    }

    public void FetchPlayerInfo(Action<PlayerInfoResponse> pCallback)
    {
        PlayerInfoRequest request = new PlayerInfoRequest();
        request.id = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.username = KpGlobalData.PlayerInfoData.responsePacket.username;
        request.email = KpGlobalData.PlayerInfoData.responsePacket.email;
        request.mobile = KpGlobalData.PlayerInfoData.responsePacket.mobile;
        request.play_token = KpGlobalData.PlayerInfoData.responsePacket.play_token;
        KpServerManager.Instance.PlayerInfoRequest(request, pCallback);
    }

    /// <summary>
    /// Sends a join request for the chosen game, using the player's access token as userId and the
    /// game's token as gameId.
    /// </summary>
    public void JoinTableRequest(GameListResponse.ResponsePacket pModel, Action<JoinTableResponse> pCallback)
    {
        // For these four device types only, global data is reset before joining. Its first value
        // is the millisecond part of the current time (0 to 999) as a string, not a full
        // timestamp.
        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID") || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN") || KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX"))
        {
            KpGlobalData.SetGlobalData(DateTime.Now.Millisecond.ToString(), null, null, null);
        }

        JoinTableRequest request = new JoinTableRequest();
        request.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.gameId = pModel.token;
        KpServerManager.Instance.JoinTableRequest(request, pCallback);
    }

    public void RefreshPracticeChips(Action<RefreshPracticeChipsResponse> pCallback)
    {
        RefreshPracticeChipsRequest request = new RefreshPracticeChipsRequest();
        request.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request.userName = KpGlobalData.PlayerInfoData.responsePacket.username;
        KpServerManager.Instance.RefreshPracticeChipsRequest(request, pCallback);
    }
}
