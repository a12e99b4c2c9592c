// Stand-in for the SmartFoxServer 2X client API (Sfs2X): LogoutRequest.
namespace Sfs2X.Requests
{
    public class LogoutRequest : IRequest
    {
        public LogoutRequest() { }
    }
}
