// Stand-in for the SmartFoxServer 2X client API (Sfs2X): User, the logged-in user (SmartFox.MySelf).
namespace Sfs2X.Entities
{
    public class User
    {
        public string Name { get; private set; }

        internal User(string name) { Name = name; }
    }
}
