// Stand-in for the Facebook SDK for Unity (Facebook.Unity; plain sign-in service, no network): Init completes at once;
// a login is cancelled unless StandInAccount.Profile gives an account, then it succeeds and the Graph API ("me",
// "me/picture") answers from that profile. Callbacks run synchronously.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        /// <summary>
        /// An empty body in this stub. The SDK's ActivateApp logs an app-activation event for
        /// Facebook's app analytics.
        /// </summary>
        public static void ActivateApp()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LoginResult result;
            string[] profile = Profile();
            if (!IsInitialized)
            {
                result = new LoginResult(Answer("error", "FB.Init() has not been called"), "FB.Init() has not been called", false, null);
            }
            else if (profile == null)
            {
                UnityStandIn.Player.Log("facebook", "login cancelled");
                result = new LoginResult(Answer("cancelled", true), null, true, null);
            }
            else
            {
                List<string> granted = new List<string>(permissions ?? new string[] { "public_profile" });
                AccessToken token = new AccessToken("standin-token-" + profile[0], profile[0], DateTime.UtcNow.AddDays(60), granted);
                AccessToken.CurrentAccessToken = token;
                UnityStandIn.Player.Log("facebook", "login " + profile[0]);
                Dictionary<string, object> answer = Answer("access_token", token.TokenString);
                answer["user_id"] = token.UserId;
                answer["granted_permissions"] = string.Join(",", granted.ToArray());
                result = new LoginResult(answer, null, false, token);
            }
            if (callback != null) callback(result);
        }

        /// <summary>
        /// The method and formData arguments are ignored here and nothing is sent, so every call is
        /// a read answered by Graph. The SDK sends the request to the Graph API with that method
        /// and form data.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            GraphResult result = Graph(query);
            if (callback != null) callback(result);
        }

        // The current user's node ("me" or the user's id, with ?fields=...) or picture ("me/picture").
        private static GraphResult Graph(string query)
        {
            string[] profile = Profile();
            if (AccessToken.CurrentAccessToken == null || profile == null)
            {
                const string noToken = "An active access token must be used to query information about the current user.";
                return new GraphResult(Answer("error", noToken), noToken);
            }
            string path = query ?? "";
            string fieldList = null;
            int q = path.IndexOf('?');
            if (q >= 0)
            {
                foreach (string pair in path.Substring(q + 1).Split('&'))
                {
                    if (pair.StartsWith("fields=")) fieldList = Uri.UnescapeDataString(pair.Substring(7));
                }
                path = path.Substring(0, q);
            }
            path = path.Trim('/');
            string id = profile[0];
            Dictionary<string, object> picture = Answer("url", "https://graph.facebook.com/" + id + "/picture?type=large");
            picture["is_silhouette"] = false;
            // The picture is always answered as a JSON data object here. The Graph API answers a
            // picture request with a redirect to the image itself unless redirect=false is given.
            if (path == "me/picture" || path == id + "/picture")
            {
                return new GraphResult(Answer("data", picture), null);
            }
            if (path != "me" && path != id)
            {
                const string unknown = "Unknown path components: /" ;
                return new GraphResult(Answer("error", unknown + path), unknown + path);
            }
            Dictionary<string, object> all = new Dictionary<string, object>();
            all["id"] = id;
            all["first_name"] = profile[1];
            all["last_name"] = profile[2];
            all["name"] = (profile[1] + " " + profile[2]).Trim();
            if (profile[3].Length > 0) all["email"] = profile[3];
            all["picture"] = Answer("data", picture);
            if (string.IsNullOrEmpty(fieldList)) fieldList = "id,name";
            Dictionary<string, object> answer = new Dictionary<string, object>();
            foreach (string field in fieldList.Split(','))
            {
                string name = field.Trim();
                // A nested field such as picture.type(large) or picture{url} is cut back to its
                // top name and returned whole. The Graph API applies the nested modifiers and
                // subfields instead.
                int cut = name.IndexOfAny(new char[] { '.', '{' });
                if (cut >= 0) name = name.Substring(0, cut);
                object value;
                if (all.TryGetValue(name, out value)) answer[name] = value;
            }
            if (!answer.ContainsKey("id")) answer["id"] = id;
            return new GraphResult(answer, null);
        }

        // StandInAccount.Profile as [id, first, last, email], or null when no account is set.
        private static string[] Profile()
        {
            if (string.IsNullOrEmpty(StandInAccount.Profile)) return null;
            string[] parts = StandInAccount.Profile.Split('|');
            string[] profile = new string[4];
            for (int i = 0; i < 4; i++) profile[i] = i < parts.Length ? parts[i].Trim() : "";
            return profile[0].Length > 0 ? profile : null;
        }

        private static Dictionary<string, object> Answer(string key, object value)
        {
            Dictionary<string, object> answer = new Dictionary<string, object>();
            answer[key] = value;
            return answer;
        }
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
    }

    public abstract class ResultBase : IResult
    {
        internal ResultBase(IDictionary<string, object> resultDictionary, string error, bool cancelled)
        {
            ResultDictionary = resultDictionary;
            Error = error;
            Cancelled = cancelled;
        }

        public string Error { get; private set; }
        public IDictionary<string, object> ResultDictionary { get; private set; }
        public bool Cancelled { get; private set; }
    }

    public class LoginResult : ResultBase, ILoginResult
    {
        internal LoginResult(IDictionary<string, object> resultDictionary, string error, bool cancelled, AccessToken accessToken)
            : base(resultDictionary, error, cancelled)
        {
            AccessToken = accessToken;
        }

        public AccessToken AccessToken { get; private set; }
    }

    public class GraphResult : ResultBase, IGraphResult
    {
        internal GraphResult(IDictionary<string, object> resultDictionary, string error)
            : base(resultDictionary, error, false)
        {
        }
    }

    public class AccessToken
    {
        internal AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            ExpirationTime = expirationTime;
            Permissions = permissions;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }
        public string TokenString { get; private set; }
        public string UserId { get; private set; }
        public DateTime ExpirationTime { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }
    }
}
