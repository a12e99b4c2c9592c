/*
 * Notification request whose ToISFSObj sends only the user id, under USER_ID.
 */
using UnityEngine;

using Sfs2X.Entities.Data;

[System.Serializable]
public class NotificationRequest : BaseDataModel
{
    public string USER_ID = "";
	
	public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);        
        return isfs;
    }
}
