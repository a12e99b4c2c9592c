// Stand-in for the SmartFoxServer 2X client API (Sfs2X): SFSEvent and the event type names the scripts listen to (values as the real API).
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public class SFSEvent : BaseEvent
    {
        public static readonly string CONNECTION = "connection";
        public static readonly string CONNECTION_LOST = "connectionLost";
        public static readonly string CONNECTION_RETRY = "connectionRetry";
        public static readonly string CONNECTION_RESUME = "connectionResume";
        public static readonly string SOCKET_ERROR = "socketError";
        public static readonly string LOGIN = "login";
        public static readonly string LOGIN_ERROR = "loginError";
        public static readonly string LOGOUT = "logout";
        public static readonly string EXTENSION_RESPONSE = "extensionResponse";
        public static readonly string CRYPTO_INIT = "cryptoInit";
        public static readonly string PING_PONG = "pingPong";

        internal SFSEvent(string type, IDictionary<string, object> args) : base(type, args) { }
    }
}
