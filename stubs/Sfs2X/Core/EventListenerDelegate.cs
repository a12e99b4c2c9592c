// Stand-in for the SmartFoxServer 2X client API (Sfs2X): the listener type of SmartFox.AddEventListener.
namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);
}
