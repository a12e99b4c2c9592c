/*
 * Builds a gift message: ToISFSObj copies every field into a SmartFoxServer object under the
 * field's own name, the strings through PutUtfString and SEND_TO_ALL through PutBool.
 */
using UnityEngine;

using Sfs2X.Entities.Data;



[System.Serializable]
public class GiftMsgRequest : BaseDataModel
{
	
	public string USER_ID = "";
	public string TABLE_ID = "";
	public string GAME_TYPE = "";
	public string GIFT_IMG = "";
	public string GIFT_CHIPS = "";
	
	public string GIFT_ID = "";
	public string RECEIVER_ID = "";
	public string SENDER_ID = "";
	public bool SEND_TO_ALL = false;
   	
	public string GIFT_GIF_IMG = "";
    public string GIFT_SOUND = "";

    /// <summary>
    /// Every field starts as an empty string or false, so unset values are sent as empty strings
    /// rather than left out; RECEIVER_ID is written whatever SEND_TO_ALL holds.
    /// </summary>
    public ISFSObject ToISFSObj(){
        ISFSObject isfs = new SFSObject();
		isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutUtfString("TABLE_ID", TABLE_ID);
        isfs.PutUtfString("GAME_TYPE", GAME_TYPE);
		isfs.PutUtfString("GIFT_CHIPS", GIFT_CHIPS);
		isfs.PutUtfString("GIFT_IMG", GIFT_IMG);
		
		isfs.PutUtfString("GIFT_ID", GIFT_ID);
		isfs.PutUtfString("RECEIVER_ID", RECEIVER_ID);
		isfs.PutUtfString("SENDER_ID", SENDER_ID);	
		isfs.PutBool("SEND_TO_ALL", SEND_TO_ALL);

        isfs.PutUtfString("GIFT_GIF_IMG", GIFT_GIF_IMG);
        isfs.PutUtfString("GIFT_SOUND", GIFT_SOUND);
        return isfs;
    }
}
