// Stand-in for the SmartFoxServer 2X client API (Sfs2X): IRequest, what SmartFox.Send takes (read by the in-process stand-in server).
namespace Sfs2X.Requests
{
    public interface IRequest { }
}
