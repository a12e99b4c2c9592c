// The program as the host starts it, in a fresh world: the sample server data (stubs/server) in a folder of the
// test's own, where a test may replace or add packets; a fresh persistent-data folder. Commands are the host's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rummy.Tests
{
    public sealed class Game : IDisposable
    {
        public readonly string ServerData = Temp("server");
        public readonly string Prefs;
        public string Output = "";
        readonly bool ownPrefs;

        /// Starts the program (Splash) with the host's settings given as "--name=value".
        public Game(params string[] settings) : this(null, settings) { }

        /// Starts the program with the persistent-data folder prefs (null: a fresh one, deleted at the end); e.g. another
        /// game's Prefs for a next start on the same device.
        public Game(string prefs, string[] settings)
        {
            // Only a folder made here is deleted at Dispose. A folder passed in belongs to the
            // game that made it, which deletes it itself.
            ownPrefs = prefs == null;
            Prefs = prefs ?? Temp("prefs");
            UnityStandIn.Player.Reset();
            GameServer.Reset();
            // the app's static data as a fresh program has it
            KpGlobalData.PlayerInfoData = null;
            // Static fields outlive a test in the same process, so they are cleared before each
            // start. Otherwise a token or game id from an earlier test would leak in.
            KpGlobalData.UserAccessToken = KpGlobalData.GameId = KpGlobalData.message = null;
            KpGlobalData.GameType = "Cash";
            KpGlobalData.latitude = KpGlobalData.longitude = "0";
            // The sample answers must be in place before Start, because the program may ask the
            // server during Splash. Packet and NoAnswer change them afterwards.
            foreach (var f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "server")))
                File.Copy(f, Path.Combine(ServerData, Path.GetFileName(f)));
            Host.App.Start(settings.Concat(new[] { "--server-data=" + ServerData, "--persistent-data=" + Prefs }).ToArray());
            Output = Host.App.TakeOutput();
        }

        static string Temp(string what)
        {
            // A new Guid per folder keeps a next-start game and its predecessor from sharing
            // server data.
            var dir = Path.Combine(Path.GetTempPath(), "rummy-tests", what + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// Runs host commands, one a line; returns what they printed (also kept in Output).
        public string Do(params string[] commands)
        {
            // Commands run in order, since string.Concat enumerates the Select one item at a time.
            var printed = string.Concat(commands.Select(Host.App.Execute));
            Output += printed;
            return printed;
        }

        /// The server's answer to file (e.g. "LOGIN.json"): a JSON text, or the name of a file under data/.
        public Game Packet(string file, string jsonOrDataFile)
        {
            var data = Path.Combine(AppContext.BaseDirectory, "data", jsonOrDataFile);
            // A name found under data/ is copied from that file; anything else is written as-is,
            // as the JSON answer.
            File.WriteAllText(Path.Combine(ServerData, file), File.Exists(data) ? File.ReadAllText(data) : jsonOrDataFile);
            return this;
        }

        /// No answer from the server to file.
        public Game NoAnswer(string file)
        {
            File.Delete(Path.Combine(ServerData, file));
            return this;
        }

        /// The requests sent with this command, oldest first.
        public List<Sfs2X.Entities.Data.ISFSObject> Sent(string cmd) =>
            GameServer.SentLog.Where(s => s.Cmd == cmd).Select(s => s.Params).ToList();

        public GameObject Find(string path) => Host.App.Find(path);

        /// The show output of path.
        public string Show(string path) => Host.App.Execute("show " + path);

        /// From the login screen: a login as Player1, then the lobby.
        public Game Login(string user = "player1", string password = "secret1")
        {
            Do("wait 4", "type LoginSignUp/Login/IFUsername " + user, "type LoginSignUp/Login/IFPassword " + password,
               "click LoginSignUp/Login/BtnLogin", "wait 1");
            return this;
        }

        public void Dispose()
        {
            // The reset is repeated here so the next test does not see this run's sent log.
            UnityStandIn.Player.Reset();
            GameServer.Reset();
            try { Directory.Delete(ServerData, true); if (ownPrefs) Directory.Delete(Prefs, true); } catch (IOException) { }
        }
    }
}
