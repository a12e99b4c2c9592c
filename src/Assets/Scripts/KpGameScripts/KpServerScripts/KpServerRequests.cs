/*
 * Sends table-event requests for the current player's table to the server through
 * KpServerManager.Instance. Each of the three overloads tags the request with the player's access
 * token as USER_ID, the table's TableId and the event type. They differ only in how the payload is
 * carried: a typed GameTableRequest, a caller-supplied SFS object, or a typed request sent with an
 * extra game token.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class KpServerRequests
{
    public static void GameTableRequest(GamePlay GamePlayObj, string pTableEvent)
    {
        GameTableRequest request_Obj = new GameTableRequest();

        // PlayerInfoData.responsePacket must already be filled in, because it supplies USER_ID.
        request_Obj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request_Obj.TABLE_ID = GamePlayObj.TableId;
        request_Obj.TABLE_EVENT_TYPE = pTableEvent;

        KpServerManager.Instance.GameTableRequest(request_Obj);
    }
    public static void GameTableRequest(GamePlay GamePlayObj, string pTableEvent, Sfs2X.Entities.Data.ISFSObject pSFSObj)
    {
        // These writes go into the caller's object and replace any existing values under the same
        // keys, so other fields the caller put in are sent along with them.
        pSFSObj.PutUtfString("USER_ID", KpGlobalData.PlayerInfoData.responsePacket.access_token);
        pSFSObj.PutUtfString("TABLE_ID", GamePlayObj.TableId);
        pSFSObj.PutUtfString("TABLE_EVENT_TYPE", pTableEvent);

        KpServerManager.Instance.GameTableRequest(pSFSObj);
    }
    public static void GameTableRequest(GamePlay GamePlayObj, string pTableEvent, string gameToken)
    {
        GameTableRequest request_Obj = new GameTableRequest();

        request_Obj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        request_Obj.TABLE_ID = GamePlayObj.TableId;
        request_Obj.TABLE_EVENT_TYPE = pTableEvent;

        // This is the same request as the first overload, but the game token goes to the manager
        // as a separate argument.
        KpServerManager.Instance.GameTableRequest(request_Obj, gameToken);
    }
}
