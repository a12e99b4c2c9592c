// Stand-in for the SmartFoxServer 2X client API (Sfs2X): ISFSObject, the typed key/value object sent with requests and received in responses.
namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        // Put* overwrite an existing key and accept null values.
        void PutUtfString(string key, string val);
        void PutText(string key, string val);
        void PutBool(string key, bool val);
        void PutInt(string key, int val);

        // Getters return null (false) for a missing key; they do not check the stored type beyond the cast.
        string GetUtfString(string key);
        string GetText(string key);
        bool GetBool(string key);
        int GetInt(string key);
    }
}
