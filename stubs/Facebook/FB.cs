// Stand-in for the Facebook SDK for Unity (Facebook.Unity, Facebook.MiniJSON), a sign-in
// service: it answers from the account in the JSON file that FACEBOOK_ACCOUNT names,
// {"id", "name", "friends": {"data": [{"id", "name"}, ...]}}, and from nothing else.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    class Result : IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public Texture2D Texture { get; set; }
    }

    public static class FB
    {
        static readonly HashSet<string> granted = new HashSet<string>();
        static JsonElement account;
        static int posts;

        public static bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Calls onInitComplete at once and ignores onHideUnity and authResponse; the real SDK
        /// calls onHideUnity when its dialogs cover or uncover the game.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse) => onInitComplete();

        // The login dialog: with an account it grants what is asked; with none it is cancelled.
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<IResult> callback)
        {
            string path = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
            if (string.IsNullOrEmpty(path))
            {
                callback(Cancelled());
                return;
            }
            account = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
            granted.UnionWith(permissions);
            IsLoggedIn = true;
            callback(new Result { RawResult = JsonSerializer.Serialize(new { user_id = Id(account), granted_permissions = granted }) });
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
            granted.Clear();
        }

        // "/me?fields=a,b.fields(...)" answers the fields the account has (friends once granted);
        // "/ID/picture?width=W&height=H" answers a blank picture of the player or a friend.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            string[] parts = query.Split('?');
            string[] path = parts[0].Trim('/').Split('/');
            Dictionary<string, string> args = (parts.Length > 1 ? parts[1] : "").Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
            if (IsLoggedIn && path.Length == 1 && path[0] == "me" && args.TryGetValue("fields", out string fields))
            {
                var answer = new Dictionary<string, JsonElement>();
                foreach (string field in TopLevel(fields).Select(f => f.Split('.', '(')[0]))
                    if (account.TryGetProperty(field, out JsonElement value) && (field != "friends" || granted.Contains("user_friends")))
                        answer[field] = value;
                callback(new Result { RawResult = JsonSerializer.Serialize(answer) });
            }
            else if (path.Length == 2 && path[1] == "picture" && (path[0] == "me" && IsLoggedIn || path[0] == Id(account) || IsFriend(path[0])))
            {
                int width = args.TryGetValue("width", out string w) ? int.Parse(w) : 50;
                int height = args.TryGetValue("height", out string h) ? int.Parse(h) : 50;
                Texture2D picture = new Texture2D(width, height) { name = "picture of " + path[0] };
                callback(new Result { RawResult = $"{{\"width\":{width},\"height\":{height}}}", Texture = picture });
            }
            else
                callback(new Result { Error = "Unsupported request: " + query });
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IResult> callback)
        {
            if (!IsLoggedIn)
            {
                callback(Cancelled());
                return;
            }
            // No share dialog opens here. A logged-in player's share always succeeds at once, with
            // a post id made of the account id, an underscore and a running count, for example
            // 42_1 and then 42_2. The real SDK waits for the player to act in its dialog.
            string post = Id(account) + "_" + ++posts;
            Debug.Log("Facebook: " + Id(account) + " posted " + contentURL + " as " + post);
            callback(new Result { RawResult = "{\"postId\":\"" + post + "\"}" });
        }

        static bool IsFriend(string id) => IsLoggedIn && account.GetProperty("friends").GetProperty("data").EnumerateArray().Any(f => Id(f) == id);
        static Result Cancelled() => new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" };
        static string Id(JsonElement e) => e.ValueKind == JsonValueKind.Object ? e.GetProperty("id").GetString() : null;

        static IEnumerable<string> TopLevel(string fields)
        {
            int depth = 0, start = 0;
            for (int i = 0; i <= fields.Length; i++)
                if (i == fields.Length || fields[i] == ',' && depth == 0)
                {
                    yield return fields.Substring(start, i - start);
                    start = i + 1;
                }
                else if (fields[i] == '(') depth++;
                else if (fields[i] == ')') depth--;
        }
    }

    public static class Util
    {
        public static string GetPictureURL(string facebookID, int? width = null, int? height = null) =>
            $"/{facebookID}/picture?width={width}&height={height}";
    }
}

namespace Facebook.MiniJSON
{
    // Hands on to System.Text.Json: objects as Dictionary<string, object>, arrays as List<object>.
    public static class Json
    {
        public static object Deserialize(string json) => json == null ? null : Convert(JsonDocument.Parse(json).RootElement);

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? l : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
