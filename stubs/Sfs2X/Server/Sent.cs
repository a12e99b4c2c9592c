// Stand-in game server (in-process; a game's server is not rebuilt): Sent, one request that reached the server (for tests).
using Sfs2X.Entities.Data;

namespace Sfs2X.StandIn
{
    public class Sent
    {
        public string Cmd;          // the extension command, or "LOGIN" / "LOGOUT" for a LoginRequest / LogoutRequest
        public ISFSObject Params;   // a copy of the request's parameters as sent (empty when it had none)
    }
}
