// Stand-in for the SmartFoxServer 2X client API (Sfs2X): SmartFox, the client. No socket: it talks to the in-process stand-in game server
// (Sfs2X.StandIn.GameServer). Events are queued and dispatched only from ProcessEvents(), as the real client does in Unity.
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.StandIn;
using Sfs2X.Util;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly List<BaseEvent> queue = new List<BaseEvent>();

        private bool lagMonitorOn;
        private float lagInterval;
        private float nextPingTime;

        public SmartFox() { }

        public bool IsConnected { get; private set; }

        public User MySelf { get; private set; }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (!listeners.TryGetValue(eventType, out list))
            {
                list = new List<EventListenerDelegate>();
                listeners[eventType] = list;
            }
            list.Add(listener);
        }

        public void RemoveAllEventListeners()
        {
            listeners.Clear();
        }

        internal bool HasListeners
        {
            get
            {
                foreach (List<EventListenerDelegate> list in listeners.Values)
                    if (list.Count > 0) return true;
                return false;
            }
        }

        public void Connect(ConfigData cfg)
        {
            IsConnected = true;
            GameServer.Accept(this);
        }

        public void Disconnect()
        {
            if (!IsConnected) return;
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["reason"] = "manual";
            Drop();
            GameServer.Forget(this);
            Enqueue(SFSEvent.CONNECTION_LOST, args);
        }

        public void InitCrypto()
        {
            if (!IsConnected) return;
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["success"] = true;
            Enqueue(SFSEvent.CRYPTO_INIT, args);
        }

        public void EnableLagMonitor(bool enabled, int interval, int queueSize)
        {
            lagMonitorOn = enabled && IsConnected;
            lagInterval = interval > 0 ? interval : 1;
            nextPingTime = UnityEngine.Time.time + lagInterval;
        }

        public void Send(IRequest request)
        {
            GameServer.Receive(this, request);
        }

        public void ProcessEvents()
        {
            if (lagMonitorOn && IsConnected && UnityEngine.Time.time >= nextPingTime)
            {
                nextPingTime = UnityEngine.Time.time + lagInterval;
                Dictionary<string, object> args = new Dictionary<string, object>();
                args["lagValue"] = GameServer.Lag;   // in-process round trip: 0 unless the host sets a lag
                Enqueue(SFSEvent.PING_PONG, args);
            }

            // What is queued now is dispatched now; events raised while dispatching wait for the next call.
            List<BaseEvent> batch = new List<BaseEvent>(queue);
            queue.Clear();
            for (int i = 0; i < batch.Count; i++)
            {
                try
                {
                    Dispatch(batch[i]);
                }
                catch
                {
                    // A handler threw: the events not yet dispatched stay queued for the next call.
                    queue.InsertRange(0, batch.GetRange(i + 1, batch.Count - i - 1));
                    throw;
                }
            }
        }

        private void Dispatch(BaseEvent evt)
        {
            if (evt.Type == SFSEvent.LOGIN)
            {
                if (IsConnected) MySelf = (User)evt.Params["user"];
            }
            else if (evt.Type == SFSEvent.LOGOUT)
            {
                MySelf = null;
                lagMonitorOn = false;
            }

            GameServer.LogReceived(evt);

            List<EventListenerDelegate> list;
            if (!listeners.TryGetValue(evt.Type, out list)) return;
            foreach (EventListenerDelegate listener in list.ToArray()) listener(evt);
        }

        internal void Enqueue(string type, Dictionary<string, object> args)
        {
            queue.Add(new SFSEvent(type, args));
        }

        // The connection is gone (disconnect or kick): nothing more comes from the server.
        internal void Drop()
        {
            IsConnected = false;
            MySelf = null;
            lagMonitorOn = false;
        }

        // Forgotten by the server (GameServer.Reset): no event, nothing pending.
        internal void Forget()
        {
            Drop();
            queue.Clear();
        }
    }
}
