// The game's two scenes, built as their scene files would build them. Sprites, clips,
// textures and materials are blank placeholders named for their role.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Must run before any scene load, since UnityPlayer.LoadScene calls scenes[index] directly;
    /// index 1 is what play_ai and train load.
    /// </summary>
    public static void Register()
    {
        UnityPlayer.scenes[0] = Menu;
        UnityPlayer.scenes[1] = Table;
    }

    /// <summary>
    /// An object created inactive is skipped by GameObject.Find and Wake, and so are all its
    /// children, until SetActive(true) is called on it.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a separate game object named name, so components that must share an object
    /// are added to go or gameObject instead.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();
    static Text Label(string name, Transform parent, string text = null) { Text t = Add<Text>(name, parent); t.text = text; return t; }
    static Sprite Blank(string name) => new Sprite { name = name };

    static void Menu()
    {
        GameObject fbManager = Make("FBManager");
        GameObject menu = Make("MainMenu");
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        menu.AddComponent<ContAds>();
        controller.asource = menu.AddComponent<AudioSource>();
        controller.clik = new AudioClip { name = "click" };
        controller.fb_obj = fbManager;
        // The login button, the friends' table list and the exit popup start inactive, so their
        // scripts do not wake and Find cannot reach them until they are shown.
        controller.fb_login_btn = Make("FbLoginButton", null, false);
        controller.scrol_view1 = Make("OpenTables");
        controller.scrol_view2 = Make("FriendTables", null, false);
        // One sample open table, Table1 with prize 500, as two labels under the OpenTables list.
        GameObject entry = Make("Entry1", controller.scrol_view1.transform);
        Label("Name", entry.transform, "Table1");
        Label("Prize", entry.transform, "500");
        controller.room_name_txt = Add<InputField>("RoomName");
        controller.room_prize_txt = Add<InputField>("RoomPrize");
        controller.cr_errors = Label("CrErrors", null);
        controller.ai_errors = Label("AiErrors", null);
        controller.shop_errors = Label("ShopErrors", null);
        controller.s_btn = Add<Image>("SoundButton");
        controller.sound_on = Blank("sound_on");
        controller.sound_off = Blank("sound_off");
        controller.ExitPopUp = Make("ExitPopUp", null, false);

        fbWalaKaam fb = fbManager.AddComponent<fbWalaKaam>();
        fb.os_script = fbManager.AddComponent<osWalaKaam>();
        GameObject row = Make("ScoreEntryPanel");
        Label("FriendName", row.transform);
        Label("FriendScore", row.transform);
        Add<Image>("FriendAvatar", row.transform);
        // i runs from 3 to 6, so four filler objects, Placeholder3 to Placeholder6, are created
        // between FriendAvatar and FriendID.
        for (int i = 3; i < 7; i++)
            Make("Placeholder" + i, row.transform);
        Label("FriendID", row.transform);
        Add<Button>("Invite", row.transform);
        // Prefab takes the row and its children out of UnityPlayer.objects, so the row is never
        // awoken, updated, found or destroyed by a scene load; it is kept only as the
        // ScoreEntryPanel template.
        UnityPlayer.Prefab(row);
        fb.ScoreEntryPanel = row;
        fb.UIFBIsLoggedIn = Make("UIFBIsLoggedIn");
        fb.UIFBNotLoggedIn = Make("UIFBNotLoggedIn");
        fb.UIFBFrndNotLoggedIn = Make("UIFBFrndNotLoggedIn");
        fb.UIFBAvatar = Make("UIFBAvatar", fb.UIFBIsLoggedIn.transform);
        fb.UIFBAvatar.AddComponent<Image>();
        // The user name label and the avatar sit under UIFBIsLoggedIn, so hiding that object hides
        // both of them too.
        fb.UIFBUserName = Label("UIFBUserName", fb.UIFBIsLoggedIn.transform).gameObject;
        // This list sits under FriendTables, which starts inactive, so it stays inactive in the
        // hierarchy until FriendTables is shown.
        fb.ScoreScrollList = Add<RectTransform>("ScoreScrollList", controller.scrol_view2.transform).gameObject;

        GameObject ads = Make("Ads");
        asliAdsController router = ads.AddComponent<asliAdsController>();
        router.useFbInter = router.useFbRV = true;
        router.fbInterads_script = ads.AddComponent<InterstitialAdScene>();
        router.fbRewardedVads_script = ads.AddComponent<RewardedVideoAdScene>();
        // The native ad object is also a prefab, kept outside the loaded scene.
        router.nativefbAd = UnityPlayer.Prefab(Make("NativeAd"));

        mp_manager manager = Add<mp_manager>("mp_manager");
        manager.table_mat = new Material { name = "table" };
        manager.cloths = new Texture2D[6];
        // Creates cloth0 to cloth5, which gives texture_setting its valid range of 0 to 5.
        for (int i = 0; i < 6; i++)
            manager.cloths[i] = new Texture2D(1, 1) { name = "cloth" + i };
        // This renderer holds the same Material object as manager.table_mat, so a new mainTexture
        // set by texture_setting shows on the menu table.
        Add<MeshRenderer>("MenuTable").material = manager.table_mat;

        Add<FacebookShareButton>("ShareButton");
        fpic_menu picture = Add<fpic_menu>("ProfilePicture");
        picture.Picture = picture.gameObject.AddComponent<Image>();
        Add<AudioListener>("Camera").gameObject.AddComponent<audio_manager>();
        Add<ball_rotate>("MenuBall");
        Add<mat_move>("Background").ScrollMaterial = new Material { name = "background" };
    }

    static void Table()
    {
        CueController cue = Add<CueController>("CueController");
        cue.ballRadius = 0.5f;
        // Three balls of radius 0.5, each with a Rigidbody, placed at x = 0, 3 and 6.
        cue.ballControllers = new BallController[3];
        for (int i = 0; i < 3; i++)
        {
            cue.ballControllers[i] = Add<BallController>("Ball" + i);
            cue.ballControllers[i].gameObject.AddComponent<Rigidbody>();
            cue.ballControllers[i].transform.position = new Vector3(i * 3, 0, 0);
        }

        BallCheckers checker = Add<BallCheckers>("BallChecker");
        checker.gameObject.AddComponent<MeshRenderer>();
        checker.transform.position = new Vector3(0, 0, 0.5f);
        // With no rotation, VectorOperator.sphereInCube with radius 0.5 reads this box as
        // half-sizes 1.5, 1, 1, which gives limits of 1, 0.5 and 0.5. Ball0's local offset (0, 0,
        // -0.5) sits inside, with z exactly on the limit. Ball1's offset has x 3, which is above
        // 1, so it is outside.
        checker.transform.localScale = new Vector3(3, 2, 2);
        // cueController is a private field, so it is set through reflection; if the field were
        // renamed, GetField would return null and this line would throw.
        typeof(BallCheckers).GetField("cueController", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(checker, cue);

        GameObject gui = Make("GuiObjects");
        GameObject hud = Make("Hud");
        WinLoseDisplay display = hud.AddComponent<WinLoseDisplay>();
        gp_styling styling = hud.AddComponent<gp_styling>();
        // Both scripts share the one GuiObjects root, which holds the marks, messages, power and
        // score.
        display.guiobjs = styling.guiobjs = gui;
        display.rite = Add<MeshRenderer>("RightMark", gui.transform);
        display.left = Add<MeshRenderer>("LeftMark", gui.transform);
        // The right and left marks start hidden.
        display.rite.enabled = display.left.enabled = false;
        styling.error_rend = Add<MeshRenderer>("ErrorMessage", gui.transform);
        styling.error_txt = styling.error_rend.gameObject.AddComponent<TextMesh>();
        styling.info_rend = Add<MeshRenderer>("InfoMessage", gui.transform);
        styling.info_txt = styling.info_rend.gameObject.AddComponent<TextMesh>();
        styling.info_txt.text = "Your turn";
        // The 3D error message starts hidden, while the info message already shows "Your turn".
        styling.error_rend.enabled = false;
        Make("Power", gui.transform);
        Make("Score", gui.transform);
        // The win and lose screens start inactive.
        display.you_win = Make("YouWin", null, false);
        display.you_lose = Make("YouLose", null, false);
        styling.c_error_txt = Label("ErrorPanel", null);
        // The error and info panels are Text labels; the panel objects passed on are the labels'
        // own game objects.
        styling.c_error_obj = styling.c_error_txt.gameObject;
        styling.c_info_txt = Label("InfoPanel", null);
        styling.c_info_obj = styling.c_info_txt.gameObject;
        Add<pagain>("PlayAgain");
    }
}
