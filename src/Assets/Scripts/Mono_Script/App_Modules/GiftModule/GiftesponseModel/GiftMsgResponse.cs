/*
 * Gift message reply: status strings plus a GiftMsg packet with sender, receiver, table, gift id,
 * chips and media fields; sendToAll starts as false.
 */
using UnityEngine;

  

using Sfs2X.Entities.Data;



[System.Serializable]
public class GiftMsgResponse : BaseDataModel
{

	public string errorCode;
	public string success;
	public string message;
	
	public GiftMsg responsePacket;

	[System.Serializable]
	public class GiftMsg{


        public string senderId;
		public string receiverId;
		public bool sendToAll = false; 
		
		public string img;
		
		public string gift_id;
        public string chips;

        public string tableId;
        public string gif_img;
        public string gift_sound;
    }
}
