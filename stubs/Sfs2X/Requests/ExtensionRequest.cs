// Stand-in for the SmartFoxServer 2X client API (Sfs2X): ExtensionRequest (a command name and its parameters, for the zone extension).
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public class ExtensionRequest : IRequest
    {
        internal readonly string Cmd;
        internal readonly ISFSObject Params;

        public ExtensionRequest(string extCmd, ISFSObject parameters)
        {
            Cmd = extCmd;
            Params = parameters ?? new SFSObject();
        }
    }
}
