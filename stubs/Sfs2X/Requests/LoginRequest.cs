// Stand-in for the SmartFoxServer 2X client API (Sfs2X): LoginRequest (the stand-in server reads its parameters only).
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public class LoginRequest : IRequest
    {
        internal readonly ISFSObject Params;

        public LoginRequest(string userName, string password, string zoneName) : this(userName, password, zoneName, null) { }

        public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
        {
            Params = parameters;
        }
    }
}
