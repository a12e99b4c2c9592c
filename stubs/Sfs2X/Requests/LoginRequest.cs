// Stand-in for the SmartFoxServer 2X client API (Sfs2X): LoginRequest (user name, password, zone, parameters).
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public class LoginRequest : IRequest
    {
        internal readonly string UserName;
        internal readonly string Password;
        internal readonly string ZoneName;
        internal readonly ISFSObject Params;

        public LoginRequest(string userName, string password, string zoneName) : this(userName, password, zoneName, null) { }

        public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
        {
            UserName = userName;
            Password = password;
            ZoneName = zoneName;
            Params = parameters;
        }
    }
}
