/*
 * Serves as the base of the test classes. The constructor clears the stubbed player and resets the
 * static state of omni, FB, OneSignal, Photon and Advertisement. It also points FACEBOOK_ACCOUNT
 * at facebook_account.json beside the test binaries and sends Console output into output for
 * asserts. Because all of this state is static, the assembly attribute turns off parallel test
 * runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an unloaded player with the menu scene loaded and one frame run.
public abstract class Game
{
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        UnityPlayer.Unload();
        // Sets each public field of omni to its type's default, which is null for lists. That is
        // why numb and naam get fresh lists straight after, for tests that Add to them.
        foreach (FieldInfo field in typeof(omni).GetFields())
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        omni.numb = new System.Collections.Generic.List<string>();
        omni.naam = new System.Collections.Generic.List<string>();
        FB.LogOut();
        OneSignal.tags.Clear();
        PhotonNetwork.rooms.Clear();
        PhotonNetwork.room = null;
        Advertisement.ready.Clear();
        Advertisement.result = ShowResult.Finished;
        Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", Path.Combine(AppContext.BaseDirectory, "facebook_account.json"));
        Console.SetOut(output);
        Scenes.Register();
        Load(0);
    }

    protected static void Load(int scene)
    {
        UnityPlayer.LoadScene(scene);
        UnityPlayer.Frame(Program.FrameTime);
    }

    protected static void Run(float seconds)
    {
        // Rounds to whole frames, so a span under half a frame runs none.
        for (int i = (int)Math.Round(seconds / Program.FrameTime); i > 0; i--)
            UnityPlayer.Frame(Program.FrameTime);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Find<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static int Count(string name) => UnityPlayer.objects.Count(o => o.name == name);
    protected static MainMenuController Menu => Find<MainMenuController>("MainMenu");
    protected static asliAdsController Router => Find<asliAdsController>("Ads");
    protected static string Cloth => Find<MeshRenderer>("MenuTable").material.mainTexture?.name;
}
