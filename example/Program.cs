// Plays the Unity player's part: builds scene 0, runs frames, and takes one command a line:
// OBJECT METHOD [ARG] sends METHOD to that object; type OBJECT TEXT fills its input field;
// wait SECONDS runs frames; show OBJECT prints it and its children.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each frame advances the clock by 0.02 seconds, so one second of game time is 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        bool quit = false;
        // Quitting stops the loop before it reads another line.
        Application.quitting += () => quit = true;
        // The Unity Ads "video" and "rewardedVideo" placements count as ready, so showing either
        // one runs its callback.
        Advertisement.ready.UnionWith(new[] { Advertisement.DefaultPlacement, "rewardedVideo" });
        // Table1 is created here rather than by CreateRoom, so its mine flag stays false and
        // leaving it never removes it.
        PhotonNetwork.rooms["Table1"] = new Room { Name = "Table1" };
        Scenes.Register();
        UnityPlayer.LoadScene(0);
        UnityPlayer.Frame(FrameTime);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most three parts keeps spaces in the argument: "type Name hi
            // there" gives the text "hi there".
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(words);
                // When Run throws, this frame is skipped.
                UnityPlayer.Frame(FrameTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }
    }

    public static void Run(string[] words)
    {
        if (words[0] == "wait")
        {
            // The loop runs one frame fewer than the rounded count because Main runs one more: 0.1
            // seconds rounds to 5, giving 4 frames here and 1 after.
            for (int i = (int)Math.Round(float.Parse(words[1]) / FrameTime); i > 1; i--)
                UnityPlayer.Frame(FrameTime);
            return;
        }
        // show and type name their object second, and reach inactive ones too.
        int named = words[0] == "show" || words[0] == "type" ? 1 : 0;
        GameObject target = named == 1 ? UnityPlayer.objects.FirstOrDefault(o => o.name == words[1]) : GameObject.Find(words[0]);
        // A SendMessage argument is an integer if it parses as one, else the active object with
        // that name, else the text itself.
        if (target == null)
            Console.WriteLine("No such object: " + words[named]);
        else if (words[0] == "show")
            Show(target.transform, "");
        else if (words[0] == "type")
            target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
        else if (words.Length < 3)
            target.SendMessage(words[1]);
        else
            target.SendMessage(words[1], int.TryParse(words[2], out int n) ? n : (object)GameObject.Find(words[2]) ?? words[2]);
    }

    static void Show(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        // The first of these that is found is printed in quotes.
        string shown = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text ?? go.GetComponent<InputField>()?.text
            ?? go.GetComponent<Image>()?.sprite?.name ?? go.GetComponent<Renderer>()?.material?.mainTexture?.name;
        Console.WriteLine($"{indent}{go.name} {(go.activeSelf ? "active" : "inactive")} {t.position}{(shown == null ? "" : " \"" + shown + "\"")}");
        // Each level of children is indented two more spaces.
        foreach (Transform child in t)
            Show(child, indent + "  ");
    }
}
