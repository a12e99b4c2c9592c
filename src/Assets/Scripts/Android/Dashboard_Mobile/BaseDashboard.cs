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
        PlayerInfoRequest pModel = new PlayerInfoRequest();
        pModel.id = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        pModel.username = KpGlobalData.PlayerInfoData.responsePacket.username;
        pModel.email = KpGlobalData.PlayerInfoData.responsePacket.email;
        pModel.mobile = KpGlobalData.PlayerInfoData.responsePacket.mobile;
        pModel.play_token = KpGlobalData.PlayerInfoData.responsePacket.play_token;
        KpServerManager.Instance.PlayerInfoRequest(pModel, pCallback);
    }

    public void JoinTableRequest(GameListResponse.ResponsePacket pModel, Action<JoinTableResponse> pCallback)
    {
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
        RefreshPracticeChipsRequest pModel = new RefreshPracticeChipsRequest();
        pModel.userId = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        pModel.userName = KpGlobalData.PlayerInfoData.responsePacket.username;
        KpServerManager.Instance.RefreshPracticeChipsRequest(pModel, pCallback);
    }
}
