// Stand-in for the SmartFoxServer 2X client API (Sfs2X): ConfigData, the connection settings (kept; the host name is never resolved).
namespace Sfs2X.Util
{
    public class ConfigData
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Zone { get; set; }
        public bool Debug { get; set; }

        public ConfigData()
        {
            Host = "127.0.0.1";
            Port = 9933;
        }
    }
}
