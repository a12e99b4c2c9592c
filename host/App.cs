// The host: plays the Unity player's part. Settings, the scene/prefab/clip tables, and the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;
using Sfs2X.StandIn;

namespace Host
{
    using Player = UnityStandIn.Player;

    /// <summary>
    /// Runs a scripted UI session from text commands. Start merges environment variables and then
    /// `--name=value` arguments into Settings, and Apply pushes them onto Player and GameServer. On
    /// the first call only, Start also hooks the log and tick handlers and registers the scene,
    /// prefab and clip tables, then loads "Splash". Execute parses one line, finds objects by
    /// slash-separated paths through the hierarchy, acts on them, and advances frames or time. It
    /// then returns everything buffered in output. OnLogged and Watch feed that same buffer, and
    /// Watch runs after each frame step and on every Player.Tick, so the text returned for a
    /// command includes what the game showed meanwhile.
    /// </summary>
    public static class App
    {
        // ---- settings ------------------------------------------------------------------------
        public static readonly string[] SettingNames =
        {
            "platform", "server-data", "web-data", "persistent-data", "location", "latitude", "longitude",
            "facebook-profile", "url", "verbose",
        };
        /// <summary>
        /// Keys are lower-case names from SettingNames; arguments overwrite environment values, and
        /// Start clears the table on each call.
        /// </summary>
        public static Dictionary<string, string> Settings = new Dictionary<string, string>();
        public static bool Verbose;
        /// <summary>
        /// Start resets only the local flag, so a quit reported by Player stays in effect.
        /// </summary>
        public static bool QuitRequested => quit || Player.QuitRequested;

        static bool quit;
        /// <summary>
        /// Guards the handler subscriptions and table registration so a second Start does not
        /// subscribe OnLogged and Watch twice, which would print every event twice.
        /// </summary>
        static bool started;
        /// <summary>
        /// Print appends here and only TakeOutput empties it, so anything printed before the first
        /// Execute is returned by the next TakeOutput.
        /// </summary>
        static readonly StringBuilder output = new StringBuilder();

        /// Settings from the environment (RUMMY_NAME, e.g. RUMMY_SERVER_DATA), then arguments (--name=value) over them;
        /// registers the tables and loads the first scene, "Splash".
        public static void Start(string[] args)
        {
            // Clearing first keeps a repeated Start from inheriting settings that are no longer
            // given.
            Settings.Clear();
            foreach (var name in SettingNames)
            {
                // Example: "server-data" is read from RUMMY_SERVER_DATA; an empty variable counts
                // as unset, so Apply's fallback applies.
                var env = Environment.GetEnvironmentVariable("RUMMY_" + name.ToUpperInvariant().Replace('-', '_'));
                if (!string.IsNullOrEmpty(env)) Settings[name] = env;
            }
            foreach (var a in args ?? new string[0])
            {
                if (!a.StartsWith("--")) { Print("unknown argument " + a); continue; }
                var eq = a.IndexOf('=');
                // Only the first '=' splits: "--URL=a=b" gives name "url" and value "a=b", and a
                // bare "--verbose" gives value "on".
                var name = (eq < 0 ? a.Substring(2) : a.Substring(2, eq - 2)).ToLowerInvariant();
                var value = eq < 0 ? "on" : a.Substring(eq + 1);
                if (!SettingNames.Contains(name)) { Print("unknown setting " + name); continue; }
                Settings[name] = value;
            }
            Apply();

            if (!started)
            {
                started = true;
                Player.Logged += OnLogged;
                Player.Tick += Watch;
                Scenes.Register();
                Prefabs.Register();
                Clips.Register();
            }
            quit = false;
            // Watch runs right after the load so alerts or info messages already visible in the
            // new scene reach the output.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
            Watch();
        }

        /// <summary>
        /// A key that is stored with a null value is treated the same as a missing key.
        /// </summary>
        static string Get(string name, string fallback = null) =>
            Settings.TryGetValue(name, out var v) && v != null ? v : fallback;

        /// <summary>
        /// Accepts "on", "true" and "yes" in any case, and "1"; anything else, including null, is
        /// off.
        /// </summary>
        static bool On(string value) =>
            value != null && (value.Equals("on", StringComparison.OrdinalIgnoreCase) || value == "1" ||
                              value.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                              value.Equals("yes", StringComparison.OrdinalIgnoreCase));

        static void Apply()
        {
            var platform = Get("platform", "Android");
            // The match ignores case, so "iphoneplayer" selects IPhonePlayer; any failure falls
            // back to Android after a printed note.
            if (!Enum.TryParse(platform, true, out RuntimePlatform rp))
            {
                Print("unknown platform " + platform + " (Android|IPhonePlayer|WindowsPlayer|OSXPlayer|WebGLPlayer); using Android");
                rp = RuntimePlatform.Android;
            }
            Player.Platform = rp;
            Player.AbsoluteURL = Get("url", "");
            var server = Get("server-data");
            // GameServer.DataFolder changes only when server-data is given, whereas an absent
            // web-data resets Player.WebDataFolder to null.
            if (server != null) GameServer.DataFolder = Path.GetFullPath(server);
            var web = Get("web-data");
            Player.WebDataFolder = web == null ? null : Path.GetFullPath(web);
            // Relative paths resolve against the current directory; the folder is created so later
            // writes under it have somewhere to go.
            var prefs = Get("persistent-data", Path.Combine(Path.GetTempPath(), "rummy-prefs"));
            prefs = Path.GetFullPath(prefs);
            Directory.CreateDirectory(prefs);
            Player.PersistentDataPath = prefs;
            Player.LocationEnabled = On(Get("location", "off"));
            // Invariant parsing means "12.5" reads the same under any culture; a missing or
            // unparsable value gives 0.
            Player.Latitude = ParseFloat(Get("latitude"), 0f);
            Player.Longitude = ParseFloat(Get("longitude"), 0f);
            Facebook.Unity.StandInAccount.Profile = Get("facebook-profile");
            Verbose = On(Get("verbose", "off"));
        }

        static float ParseFloat(string s, float fallback) =>
            s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : fallback;

        // ---- output ----------------------------------------------------------------------------
        static void Print(string line) => output.AppendLine(line);

        /// What was printed since the last call (events logged between commands, e.g. during Start).
        public static string TakeOutput()
        {
            var s = output.ToString();
            output.Clear();
            return s;
        }

        static void OnLogged(string kind, string text)
        {
            // Unless verbose, debug and recv entries are dropped; every other kind prints with its
            // kind in brackets.
            if (!Verbose && (kind == "debug" || kind == "recv")) return;
            Print("[" + kind + "] " + text);
        }

        // Alerts and table info messages that became visible print once (again when their text changes).
        static readonly Dictionary<Component, string> seen = new Dictionary<Component, string>();

        /// <summary>
        /// Each pass records which alert and info components are showing text, and forgets the
        /// rest. A message that hides and reappears with the same text therefore prints again,
        /// while one that stays visible prints only once.
        /// </summary>
        static void Watch()
        {
            var live = new HashSet<Component>();
            // The roots are copied into a list before the walk starts.
            foreach (var root in Player.Roots().ToList())
            {
                if (root == null || !root.activeInHierarchy) continue;
                foreach (var go in ActiveTree(root))
                {
                    var alert = go.GetComponent<AlertView>();
                    if (alert != null && alert.TxtMessage != null && !string.IsNullOrEmpty(alert.TxtMessage.text))
                        Report(live, alert, "alert", alert.TxtMessage.text);
                    var info = go.GetComponent<InfoMsg>();
                    // The regex turns a trailing countdown into " N seconds", so "Turn ends in 9
                    // seconds" and "Turn ends in 8 seconds" compare equal and a ticking timer is
                    // not reprinted each second.
                    if (info != null && info.TxtMsg != null && info.TxtMsg.gameObject.activeInHierarchy &&
                        !string.IsNullOrEmpty(info.TxtMsg.text))
                        Report(live, info, "info", Regex.Replace(info.TxtMsg.text, @" -?\d+ seconds$", " N seconds"));
                }
            }
            // The keys are copied into a list first, because removing from the dictionary while
            // enumerating it would throw.
            foreach (var gone in seen.Keys.Where(k => !live.Contains(k)).ToList()) seen.Remove(gone);
        }

        static void Report(HashSet<Component> live, Component c, string kind, string text)
        {
            live.Add(c);
            // The same component with unchanged text prints nothing; new text is stored and
            // printed.
            if (seen.TryGetValue(c, out var last) && last == text) return;
            seen[c] = text;
            Print("[" + kind + "] " + text);
        }

        /// <summary>
        /// Yields go without checking its own active flag and then recurses only into children
        /// whose activeSelf is true. Watch checks activeInHierarchy on each root first, so every
        /// object it visits is active in the hierarchy.
        /// </summary>
        static IEnumerable<GameObject> ActiveTree(GameObject go)
        {
            yield return go;
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i).gameObject;
                if (c != null && c.activeSelf)
                    foreach (var d in ActiveTree(c)) yield return d;
            }
        }

        // ---- frames ----------------------------------------------------------------------------
        static void Frames(int n = 1)
        {
            // Watch runs once after all n frames, so a message that appears and vanishes within
            // them is not reported.
            for (int i = 0; i < n; i++) Player.Frame();
            Watch();
        }

        static void Wait(float seconds)
        {
            Player.Run(seconds);
            Watch();
        }

        // ---- commands --------------------------------------------------------------------------
        public const string Help =
            "commands: wait <seconds> | show [path] | click <path> | type <path> <text> | toggle <path> on|off | " +
            "key <KeyCode> | drag <path> <target path> | push <CMD> <file> | kick [reason] | lag <ms> | quit";

        /// Runs one command line; returns everything printed meanwhile (logged events, alerts, the command's answer).
        public static string Execute(string line)
        {
            // A null line is handled as an empty one.
            line = (line ?? "").Trim();
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Any exception inside a command becomes one printed line, and the buffered output
                // is still returned, so the input loop keeps going.
                Print("error: " + e.GetType().Name + ": " + e.Message);
                if (Verbose) Print(e.StackTrace);
            }
            return TakeOutput();
        }

        static void Run(string line)
        {
            // Blank lines and lines starting with '#' do nothing.
            if (line.Length == 0 || line.StartsWith("#")) return;
            var sp = line.IndexOf(' ');
            // The command word ignores case; rest is the trimmed text after the first space, or
            // empty.
            var cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
            var rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            switch (cmd)
            {
                case "wait":
                    // Invariant parsing: "wait 1.5" runs 1.5 seconds, while "wait -1" or "wait
                    // 1,5" prints the usage line.
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var secs) || secs < 0)
                    { Print("usage: wait <seconds>"); return; }
                    Wait(secs);
                    return;
                case "show":
                    Show(rest);
                    return;
                case "click":
                    Click(rest);
                    return;
                case "type":
                    TypeText(rest);
                    return;
                case "toggle":
                    ToggleCmd(rest);
                    return;
                case "key":
                    if (!Enum.TryParse(rest, true, out KeyCode key)) { Print("unknown key " + rest); return; }
                    Player.PressKey(key);
                    Frames(2);
                    return;
                case "drag":
                    Drag(rest);
                    return;
                case "push":
                {
                    // Splits at the first space: "push X my file.json" sends command "X" with file
                    // "my file.json".
                    var p = rest.IndexOf(' ');
                    if (p < 0) { Print("usage: push <CMD> <file>"); return; }
                    GameServer.Push(rest.Substring(0, p), rest.Substring(p + 1).Trim());
                    Frames(2);
                    return;
                }
                case "kick":
                    // With no reason given, the reason sent is "kick".
                    GameServer.Kick(rest.Length == 0 ? "kick" : rest);
                    Frames(2);
                    return;
                case "lag":
                    // This only sets GameServer.Lag; no frames advance, so the value matters from
                    // the next step onward.
                    if (!int.TryParse(rest, out var lag) || lag < 0) { Print("usage: lag <milliseconds>"); return; }
                    GameServer.Lag = lag;
                    return;
                case "quit":
                case "exit":
                    // Only the flag is set; Program's loop checks QuitRequested before reading the
                    // next line.
                    quit = true;
                    return;
                case "help":
                    Print(Help);
                    return;
                default:
                    Print("unknown command " + cmd + "; " + Help);
                    return;
            }
        }

        // ---- paths -----------------------------------------------------------------------------
        /// A path is object names from a root, '/'-separated; the first segment names a root.
        /// Among same-named siblings the active one wins; "name#k" picks the k-th (from 0) active one of that name.
        public static GameObject Find(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            // Surrounding slashes are ignored, so "/A/B/" finds the same object as "A/B". The root
            // segment never uses the "#k" form.
            var parts = path.Trim().Trim('/').Split('/');
            var roots = Player.Roots().Where(r => r != null).ToList();
            var cur = Pick(roots.Where(r => r.name == parts[0]));
            for (int i = 1; cur != null && i < parts.Length; i++)
            {
                var t = cur.transform;
                var kids = new List<GameObject>();
                for (int k = 0; k < t.childCount; k++) kids.Add(t.GetChild(k).gameObject);
                // hash > 0 means "#2" alone is a literal name. "item#2" is the third active child
                // named "item"; "a#x" is a literal name too. LINQ's Skip treats a negative count
                // as zero, so "item#-1" acts as "item#0".
                var hash = parts[i].LastIndexOf('#');
                if (hash > 0 && int.TryParse(parts[i].Substring(hash + 1), out var nth))
                    cur = kids.Where(g => g != null && g.activeSelf && g.name == parts[i].Substring(0, hash)).Skip(nth).FirstOrDefault();
                else
                    cur = Pick(kids.Where(g => g != null && g.name == parts[i]));
            }
            return cur;
        }

        static GameObject Pick(IEnumerable<GameObject> candidates)
        {
            var list = candidates.ToList();
            // Prefers an object active in the hierarchy and otherwise falls back to the first
            // match, so inactive objects can still be found for Show and Click to report.
            return list.FirstOrDefault(g => g.activeInHierarchy) ?? list.FirstOrDefault();
        }

        /// Splits "path rest" where the path may hold spaces: the longest prefix that names an object.
        static bool SplitPath(string text, out GameObject go, out string path, out string rest)
        {
            // Cut points run from the full length down to each space, longest first. For "A/B C
            // hello world" it tries the whole text, then "A/B C hello", "A/B C" and "A/B", and the
            // first that Find resolves wins. Rest is everything after that space and may hold
            // spaces; it is empty when the whole text is the path.
            go = null; path = null; rest = null;
            var cuts = new List<int>();
            for (int i = text.Length; i > 0; i--)
                if (i == text.Length || text[i] == ' ') cuts.Add(i);
            foreach (var c in cuts)
            {
                var p = text.Substring(0, c).Trim();
                var g = Find(p);
                if (g != null) { go = g; path = p; rest = c < text.Length ? text.Substring(c + 1) : ""; return true; }
            }
            return false;
        }

        static string FirstWord(string s) { var i = s.IndexOf(' '); return i < 0 ? s : s.Substring(0, i); }

        // ---- show ------------------------------------------------------------------------------
        static void Show(string path)
        {
            // With no path, every active root is printed as a tree.
            if (path.Length == 0)
            {
                foreach (var r in Player.Roots().Where(r => r != null && r.activeInHierarchy)) ShowTree(r, 0);
                return;
            }
            var go = Find(path);
            if (go == null) { Print("no object " + path); return; }
            if (!go.activeInHierarchy) { Print(go.name + " (inactive)"); return; }
            ShowTree(go, 0);
        }

        static void ShowTree(GameObject go, int depth)
        {
            // Each level indents by two spaces; a child whose activeSelf is false is skipped
            // together with its whole subtree.
            Print(new string(' ', depth * 2) + go.name + Describe(go));
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i).gameObject;
                if (c != null && c.activeSelf) ShowTree(c, depth + 1);
            }
        }

        /// <summary>
        /// Appends one tag per component present, in a fixed order: a button that is both
        /// interactable and enabled adds " [button]", a toggle that is on adds " [on]", and a
        /// password input still shows its text.
        /// </summary>
        public static string Describe(GameObject go)
        {
            var sb = new StringBuilder();
            var text = go.GetComponent<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append(" \"" + OneLine(text.text) + "\"");
            var input = go.GetComponent<InputField>();
            if (input != null) sb.Append(" [input \"" + OneLine(input.text) + "\"" +
                                         (input.contentType == InputField.ContentType.Password ? " password" : "") + "]");
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) sb.Append(toggle.isOn ? " [on]" : " [off]");
            var button = go.GetComponent<Button>();
            if (button != null) sb.Append(button.interactable && button.enabled ? " [button]" : " [button disabled]");
            var slider = go.GetComponent<Slider>();
            // With format "0.##", 0.5 prints as "0.5" and 3 prints as "3".
            if (slider != null) sb.Append(" [slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + "]");
            var image = go.GetComponent<Image>();
            if (image != null && image.sprite != null) sb.Append(" <" + image.sprite.name + ">");
            var snap = go.GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>();
            // CurrentPage counts from 0 and is shown from 1.
            if (snap != null) sb.Append(" [page " + (snap.CurrentPage + 1) + "]");
            var web = go.GetComponent<UniWebView>();
            if (web != null && !string.IsNullOrEmpty(web.Url)) sb.Append(" {web " + web.Url + (web.Visible ? "" : " hidden") + "}");
            return sb.ToString();
        }

        /// <summary>
        /// Carriage returns are dropped and line feeds show as a literal \n, so each object keeps
        /// to one output line; null becomes empty.
        /// </summary>
        static string OneLine(string s) => (s ?? "").Replace("\r", "").Replace("\n", "\\n");

        // ---- acting ----------------------------------------------------------------------------
        static PointerEventData Pointer(GameObject over) =>
            new PointerEventData(EventSystem.current) { pointerEnter = over };

        /// <summary>
        /// An inactive or disabled target still receives the click after a printed note; when an
        /// object has both a Button and a Toggle, the Button gets the click.
        /// </summary>
        static void Click(string path)
        {
            var go = Find(path);
            if (go == null) { Print("no object " + path); return; }
            var button = go.GetComponent<Button>();
            var toggle = go.GetComponent<Toggle>();
            if (button == null && toggle == null) { Print("not a button or toggle: " + path); return; }
            if (!go.activeInHierarchy) Print("(inactive: " + path + ")");
            else if (button != null && !button.interactable) Print("(disabled: " + path + ")");
            if (button != null) button.OnPointerClick(Pointer(go));
            else toggle.OnPointerClick(Pointer(go));
            Frames(2);
        }

        static void TypeText(string rest)
        {
            // The path may contain spaces through SplitPath; the text is the rest as given,
            // possibly empty. onEndEdit is invoked with the same text so end-of-edit listeners
            // run, then one frame advances.
            if (!SplitPath(rest, out var go, out var path, out var text)) { Print("no object " + FirstWord(rest)); return; }
            var input = go.GetComponent<InputField>();
            if (input == null) { Print("not an input field: " + path); return; }
            input.text = text;
            input.onEndEdit.Invoke(text);
            Frames(1);
        }

        static void ToggleCmd(string rest)
        {
            // The state is the last word and the path is everything before it, so "toggle A B on"
            // targets "A B". When there is no space, state is empty and the usage line returns
            // before Substring could get a negative length.
            var sp = rest.LastIndexOf(' ');
            var state = sp < 0 ? "" : rest.Substring(sp + 1).ToLowerInvariant();
            if (state != "on" && state != "off") { Print("usage: toggle <path> on|off"); return; }
            var path = rest.Substring(0, sp).Trim();
            var go = Find(path);
            if (go == null) { Print("no object " + path); return; }
            var toggle = go.GetComponent<Toggle>();
            if (toggle == null) { Print("not a toggle: " + path); return; }
            // isOn is assigned directly rather than clicked, so the toggle can be set explicitly
            // to off as well as on.
            toggle.isOn = state == "on";
            Frames(1);
        }

        /// <summary>
        /// Uses the object's world position, dropping z.
        /// </summary>
        static Vector2 At(GameObject go) { var p = go.transform.position; return new Vector2(p.x, p.y); }

        static void Drag(string rest)
        {
            GameObject src = null, dst = null;
            string srcPath = null, dstPath = null;
            // Tries each space from the left; the second half is looked up only when the first
            // resolves, and the first pair where both halves resolve is used, so either path may
            // hold spaces.
            for (int i = 0; i < rest.Length; i++)
            {
                if (rest[i] != ' ') continue;
                var a = Find(rest.Substring(0, i).Trim());
                var b = a == null ? null : Find(rest.Substring(i + 1).Trim());
                if (a != null && b != null) { src = a; dst = b; srcPath = rest.Substring(0, i).Trim(); dstPath = rest.Substring(i + 1).Trim(); break; }
            }
            if (src == null)
            {
                var first = FirstWord(rest);
                // Names the first word when it does not resolve; otherwise the remainder after it
                // is reported as the missing target.
                Print("no object " + (Find(first) == null ? first : rest.Substring(first.Length).Trim()));
                return;
            }
            var handlers = src.GetComponents<MonoBehaviour>();
            var begin = handlers.OfType<IBeginDragHandler>().ToList();
            // Only MonoBehaviours on the source object itself count, not those on its children; it
            // needs a begin-drag or drag handler.
            if (begin.Count == 0 && handlers.OfType<IDragHandler>().Count() == 0) { Print("not draggable: " + srcPath); return; }
            // The target counts as under the pointer for the whole drag; the finally block clears
            // it even if a handler throws.
            Player.PointerOver = dst;
            try
            {
                var data = Pointer(dst);
                // The pointer data keeps the target as pointerEnter and at the target's position
                // throughout. Begin is followed by one frame, then four drag steps each followed
                // by a frame, then end and two more frames.
                data.position = At(dst);
                foreach (var h in begin) h.OnBeginDrag(data);
                Frames(1);
                for (int f = 0; f < 4; f++)
                {
                    data.pointerEnter = dst;
                    data.position = At(dst);
                    foreach (var h in handlers.OfType<IDragHandler>()) h.OnDrag(data);
                    Frames(1);
                }
                foreach (var h in handlers.OfType<IEndDragHandler>()) h.OnEndDrag(data);
            }
            finally
            {
                Player.PointerOver = null;
            }
            Frames(2);
        }
    }
}
