// Stand-in for the SmartFoxServer 2X client API (Sfs2X): User, the logged-in user (SmartFox.MySelf).
namespace Sfs2X.Entities
{
    public class User
    {
        internal User() { }
    }
}
