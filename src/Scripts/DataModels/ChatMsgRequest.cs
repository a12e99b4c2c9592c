/*
 * Chat message sent to the server as a SmartFoxServer object. ToISFSObj copies each field under a
 * key identical to the field's name, including the MESSSAGE spelling. Every string defaults to
 * empty, so no key is sent as null unless a caller assigns one, and SEND_TO_ALL defaults to false.
 */
using Sfs2X.Entities.Data;
using System;
using UnityEngine;

[Serializable]
public class ChatMsgRequest : BaseDataModel
{
    public string USER_ID = "";
    public string TABLE_ID = "";
    public string GAME_TYPE = "";

    public string MESSSAGE = "";
    public string MESSSAGE_ID = "";
    public string SENDER_ID = "";
    public string RECEIVER_ID = "";
    public bool SEND_TO_ALL = false;

    public ISFSObject ToISFSObj()
    {
        ISFSObject data = new SFSObject();
        data.PutUtfString("USER_ID", USER_ID);
        data.PutUtfString("TABLE_ID", TABLE_ID);
        data.PutUtfString("GAME_TYPE", GAME_TYPE);      

        data.PutUtfString("MESSSAGE", MESSSAGE);
        data.PutUtfString("MESSSAGE_ID", MESSSAGE_ID);
        data.PutUtfString("SENDER_ID", SENDER_ID);
        data.PutUtfString("RECEIVER_ID", RECEIVER_ID);
        data.PutBool("SEND_TO_ALL", SEND_TO_ALL);
        return data;
    }
}
