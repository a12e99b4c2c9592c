/*
 * Carries the player's settings to the server: ToISFSObj copies the four fields into a new
 * SFSObject under keys matching the field names.
 */
using System;
using Sfs2X.Entities.Data;

[Serializable]
public class UserSettingsRequest : BaseDataModel
{
    public string USER_ID = "";
    public int SOUND;
    public int VIBRATE;
    public int SHOW_CHIPS;

    public ISFSObject ToISFSObj()
    {
        ISFSObject isfs = new SFSObject();
        isfs.PutUtfString("USER_ID", USER_ID);
        isfs.PutInt("SOUND", SOUND);
        isfs.PutInt("VIBRATE", VIBRATE);
        isfs.PutInt("SHOW_CHIPS", SHOW_CHIPS);
        return isfs;
    }
}
