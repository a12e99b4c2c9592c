// Stand-in for the SmartFoxServer 2X client API (Sfs2X): BaseEvent, an event with its type and its Params dictionary.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public class BaseEvent
    {
        // As the real API: a Dictionary, so reading a missing key throws KeyNotFoundException.
        public IDictionary<string, object> Params { get; private set; }
        public string Type { get; private set; }

        internal BaseEvent(string type, IDictionary<string, object> args)
        {
            Type = type;
            Params = args ?? new Dictionary<string, object>();
        }
    }
}
