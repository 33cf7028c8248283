// Stand-in for the OneSignal SDK, a push service: this device's tags, kept in memory.
using System.Collections.Generic;

public static class OneSignal
{
    public static readonly Dictionary<string, string> tags = new Dictionary<string, string>();

    public static void SendTag(string key, string value) => tags[key] = value;
    public static void DeleteTag(string key) => tags.Remove(key);
}
