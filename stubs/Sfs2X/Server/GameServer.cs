// Stand-in game server (in-process; a game's server is not rebuilt): answers the SmartFox stand-in from data files only.
// Connect and crypto succeed. LoginRequest -> LOGIN with data.RESPONSE_PACKET = <REQUEST_TYPE>.json; LogoutRequest -> LOGOUT;
// ExtensionRequest CMD -> EXTENSION_RESPONSE cmd=CMD, params.RESPONSE_PACKET = CMD.json (GAME_TABLE_EVENT.<TABLE_EVENT_TYPE>.json,
// TOURNAMENT_DATA.<TOURNAMENT_DATA_EVENT_SUBTYPE>.json). A file holding a JSON array answers once per element, in order.
// No file: no answer. CLIENT_PING is echoed.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X.StandIn
{
    public static class GameServer
    {
        private const string PACKET = "RESPONSE_PACKET";
        private const string TOURNAMENT_DATA = "TOURNAMENT_DATA";
        private const string SUBTYPE = "TOURNAMENT_DATA_EVENT_SUBTYPE";

        public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "server");
        public static List<Sent> SentLog = new List<Sent>();

        private static readonly List<SmartFox> clients = new List<SmartFox>();

        // EXTENSION_RESPONSE cmd with params.RESPONSE_PACKET = the file's text, to every connected client that listens.
        // For TOURNAMENT_DATA the params also carry the subtype read from the file name TOURNAMENT_DATA.<SUBTYPE>.json.
        public static void Push(string cmd, string file)
        {
            string subtype = null;
            if (cmd == TOURNAMENT_DATA)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (name.StartsWith(TOURNAMENT_DATA + ".")) subtype = name.Substring(TOURNAMENT_DATA.Length + 1);
            }
            List<string> packets = ReadPackets(file);
            if (packets == null) return;
            foreach (SmartFox client in Listening())
                foreach (string packet in packets) Reply(client, cmd, packet, subtype);
        }

        // The round trip PING_PONG reports (ms); the in-process one is 0. Host-facing: a slower network.
        public static int Lag;

        // CONNECTION_LOST with this reason (SmartFox's "idle", "kick", "ban", "unknown"...) to every connected client that listens.
        public static void Kick(string reason)
        {
            foreach (SmartFox client in Listening())
            {
                client.Drop();
                clients.Remove(client);
                Dictionary<string, object> args = new Dictionary<string, object>();
                args["reason"] = reason;
                client.Enqueue(SFSEvent.CONNECTION_LOST, args);
            }
        }

        public static void Reset()
        {
            foreach (SmartFox client in clients) client.Forget();
            clients.Clear();
            SentLog.Clear();
            Lag = 0;
        }

        // ---- called by SmartFox ----

        internal static void Accept(SmartFox client)
        {
            if (!clients.Contains(client)) clients.Add(client);
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["success"] = true;
            client.Enqueue(SFSEvent.CONNECTION, args);
        }

        internal static void Forget(SmartFox client)
        {
            clients.Remove(client);
        }

        internal static void Receive(SmartFox client, IRequest request)
        {
            string cmd;
            ISFSObject parameters;
            LoginRequest login = request as LoginRequest;
            ExtensionRequest extension = request as ExtensionRequest;
            if (login != null) { cmd = "LOGIN"; parameters = login.Params; }
            else if (extension != null) { cmd = extension.Cmd; parameters = extension.Params; }
            else { cmd = "LOGOUT"; parameters = null; }

            SFSObject copy = SFSObject.CopyOf(parameters);
            if (!client.IsConnected)
            {
                Log("send", cmd + " " + copy.ToJson() + " (not connected: dropped)");
                return;
            }
            Log("send", cmd + " " + copy.ToJson());
            SentLog.Add(new Sent { Cmd = cmd, Params = copy });

            if (login != null) AnswerLogin(client, copy);
            else if (extension != null) AnswerExtension(client, cmd, copy);
            else client.Enqueue(SFSEvent.LOGOUT, new Dictionary<string, object>());
        }

        internal static void LogReceived(BaseEvent evt)
        {
            if (evt.Type == SFSEvent.PING_PONG) return;
            string text;
            if (evt.Type == SFSEvent.EXTENSION_RESPONSE) text = (string)evt.Params["cmd"];
            else if (evt.Type == SFSEvent.CONNECTION_LOST) text = "CONNECTION_LOST " + evt.Params["reason"];
            else if (evt.Type == SFSEvent.CONNECTION) text = "CONNECTION";
            else if (evt.Type == SFSEvent.CRYPTO_INIT) text = "CRYPTO_INIT";
            else if (evt.Type == SFSEvent.LOGIN) text = "LOGIN";
            else if (evt.Type == SFSEvent.LOGOUT) text = "LOGOUT";
            else text = evt.Type;
            Log("recv", text);
        }

        // ---- answers ----

        private static void AnswerLogin(SmartFox client, SFSObject parameters)
        {
            string requestType = parameters.GetUtfString("REQUEST_TYPE");
            if (string.IsNullOrEmpty(requestType))
            {
                Log("server", "LOGIN without REQUEST_TYPE: no answer");
                return;
            }
            List<string> packets = ReadPackets(requestType + ".json");
            if (packets == null) return;
            foreach (string packet in packets)
            {
                SFSObject data = new SFSObject();
                data.PutText(PACKET, packet);
                Dictionary<string, object> args = new Dictionary<string, object>();
                args["user"] = new User();
                args["data"] = data;
                client.Enqueue(SFSEvent.LOGIN, args);
            }
        }

        private static void AnswerExtension(SmartFox client, string cmd, SFSObject parameters)
        {
            if (cmd == "CLIENT_PING")
            {
                Enqueue(client, cmd, parameters.Copy());
                return;
            }

            string file = cmd + ".json";
            string subtype = null;
            if (cmd == "GAME_TABLE_EVENT")
            {
                file = cmd + "." + parameters.GetUtfString("TABLE_EVENT_TYPE") + ".json";
            }
            else if (cmd == TOURNAMENT_DATA)
            {
                subtype = parameters.GetUtfString(SUBTYPE);
                file = cmd + "." + subtype + ".json";
            }

            List<string> packets = ReadPackets(file);
            if (packets == null) return;
            foreach (string packet in packets) Reply(client, cmd, packet, subtype);
        }

        private static void Reply(SmartFox client, string cmd, string packet, string subtype)
        {
            SFSObject result = new SFSObject();
            if (subtype != null) result.PutText(SUBTYPE, subtype);
            result.PutText(PACKET, packet);
            Enqueue(client, cmd, result);
        }

        private static void Enqueue(SmartFox client, string cmd, ISFSObject result)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["cmd"] = cmd;
            args["params"] = result;
            client.Enqueue(SFSEvent.EXTENSION_RESPONSE, args);
        }

        // The packets a data file holds: its text, or one text per element when it holds a JSON array. Null when there is no file.
        private static List<string> ReadPackets(string file)
        {
            string path = Path.Combine(DataFolder ?? "", file);
            if (!File.Exists(path))
            {
                Log("server", "no file " + path + ": no answer");
                return null;
            }
            string text = File.ReadAllText(path);
            List<string> packets = new List<string>();
            JArray array = null;
            if (text.TrimStart().StartsWith("["))
            {
                try { array = JArray.Parse(text); }
                catch (JsonException) { array = null; }
            }
            if (array == null) packets.Add(text);
            else foreach (JToken element in array) packets.Add(element.ToString(Formatting.None));
            return packets;
        }

        private static IEnumerable<SmartFox> Listening()
        {
            List<SmartFox> result = new List<SmartFox>();
            foreach (SmartFox client in clients)
                if (client.IsConnected && client.HasListeners) result.Add(client);
            return result;
        }

        private static void Log(string kind, string text)
        {
            UnityStandIn.Player.Log(kind, text);
        }
    }
}
