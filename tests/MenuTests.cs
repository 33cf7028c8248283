/*
 * Tests MainMenuController on the menu scene, with omni.my_coins as the wallet and PlayerPrefs
 * keys as the saved choices. The tests cover what Start resets and restores, buying cloth and
 * cues, the sound toggle and exit prompt, the friends and others lists, Photon tables and computer
 * matches.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void StartResetsFlagsShowsOpenTablesAndSendsSavedClothAfterTwoSeconds()
    {
        omni.isgo = omni.nass_gya = omni.izat = true;
        omni.other_fbid = "7";
        PlayerPrefs.SetInt("amgr", 1);
        PlayerPrefs.SetInt("kapra", 3);
        // Reloading the scene makes Start run again with these flags and keys. amgr 1 gives the
        // sound_off icon, and kapra 3 gives the cloth3 texture, applied between 1.9 and 2.1
        // seconds after the load.
        Load(0);
        Assert.False(omni.isgo || omni.nass_gya || omni.izat);
        Assert.Null(omni.other_fbid);
        Assert.True(Find("OpenTables").activeSelf);
        Assert.Null(Find("FriendTables"));
        Assert.Equal("sound_off", Find<UnityEngine.UI.Image>("SoundButton").sprite.name);
        Run(1.9f);
        Assert.Null(Cloth);
        Run(0.2f);
        Assert.Equal("cloth3", Cloth);
    }

    [Fact]
    public void ClothIsBoughtOnceThenSelectedAndRefusedWithoutCoins()
    {
        Menu.texture_setting(1);
        Assert.Equal("Sorry You Dont Have Sufficient Coins...", Menu.shop_errors.text);
        Run(5.1f);
        Assert.Null(Menu.shop_errors.text);

        omni.my_coins = 1500;
        // Coins going from 1500 to 500 means cloth 1 costs 1000. Buying it sets kapra2 to 1.
        // Picking it again later costs nothing and only stores 1 under kapra, the key Start reads
        // back.
        Menu.texture_setting(1);
        Assert.Equal(500, omni.my_coins);
        Assert.Equal(1, PlayerPrefs.GetInt("kapra2"));
        Assert.Equal("cloth1", Cloth);
        Menu.texture_setting(0);
        Menu.texture_setting(1);
        Assert.Equal(500, omni.my_coins);
        Assert.Equal(1, PlayerPrefs.GetInt("kapra"));
        Assert.Equal("cloth1", Cloth);
    }

    [Fact]
    public void CueNeedsMoreThanItsPrice()
    {
        omni.my_coins = 2500;
        // Exactly 2500 coins is refused, and 2501 buys the cue leaving 1, so cue 1 costs 2500 and
        // needs strictly more than that.
        Menu.cue_set(1);
        Assert.Equal(2500, omni.my_coins);
        Assert.NotNull(Menu.shop_errors.text);
        omni.my_coins = 2501;
        Menu.cue_set(1);
        Assert.Equal(1, omni.my_coins);
        Assert.Equal(1, PlayerPrefs.GetInt("sotti"));
        Assert.Equal(1, PlayerPrefs.GetInt("jelly"));
    }

    [Fact]
    public void SoundButtonTogglesSettingIconAndVolume()
    {
        Menu.sound_btn();
        // Icon and volume are checked one frame after each press. Starting from sound on, the
        // first press mutes the volume to 0.
        Run(0.02f);
        Assert.Equal("sound_off", Menu.s_btn.sprite.name);
        Assert.Equal(0, AudioListener.volume);
        Menu.sound_btn();
        Run(0.02f);
        Assert.Equal("sound_on", Menu.s_btn.sprite.name);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void ExitPromptShowsNativeAdUntilCancelledAndYesQuits()
    {
        Menu.ExitPopup();
        Assert.True(Menu.ExitPopUp.activeSelf);
        Assert.Equal(1, Count("NativeAd(Clone)"));
        Menu.CancelExit();
        Run(0.02f);
        Assert.False(Menu.ExitPopUp.activeSelf);
        Assert.Equal(0, Count("NativeAd(Clone)"));
        bool quit = false;
        Application.quitting += () => quit = true;
        Menu.Yes();
        Assert.True(quit);
    }

    [Fact]
    public void RateOpensTheStore()
    {
        Menu.rate_me();
        Assert.Contains("OpenURL market://details?id=com.example.billiard", output.ToString());
    }

    [Fact]
    public void FriendsListWithoutLoginShowsLoginButton()
    {
        Menu.friends_btn();
        Assert.True(Menu.fb_login_btn.activeSelf);
        Assert.False(Menu.scrol_view2.activeSelf);
        Menu.others_btn();
        Assert.True(Menu.scrol_view1.activeSelf);
        Assert.False(Menu.fb_login_btn.activeSelf);
    }

    /// <summary>
    /// These are the limits with 500 coins. The 11-character ElevenChars is refused, while the
    /// 10-character TenLetters below is accepted. A prize of 501 is refused, while 500, equal to
    /// the coins, passes.
    /// </summary>
    [Theory]
    [InlineData("", "100", "Please Input Table Name...")]
    [InlineData("ElevenChars", "100", "Table Name Must be Less Than 11 Characters...")]
    [InlineData("MyTable", "", "Please Input Coins For Challenge...")]
    [InlineData("MyTable", "501", "You Have Insufficient Coins For Challenge...")]
    public void CreateTableRefusals(string name, string prize, string error)
    {
        omni.my_coins = 500;
        Menu.room_name_txt.text = name;
        Menu.room_prize_txt.text = prize;
        Menu.create_room();
        Assert.Equal(error, Menu.cr_errors.text);
        Assert.Null(PhotonNetwork.room);
    }

    [Fact]
    public void CreateTableOpensRoomThatOthersButtonLeaves()
    {
        omni.my_coins = 500;
        Menu.room_name_txt.text = "TenLetters";
        Menu.room_prize_txt.text = "500";
        Menu.create_room();
        Assert.Null(Menu.cr_errors.text);
        // The prize stays a string, both in omni.croom_prize and in the room's prize property.
        Assert.Equal("500", omni.croom_prize);
        Assert.True(omni.pun_roomcreated);
        Assert.Equal("500", PhotonNetwork.rooms["TenLetters"].CustomProperties["prize"]);
        Menu.others_btn();
        Assert.False(omni.pun_roomcreated);
        Assert.Null(PhotonNetwork.room);
        Assert.Empty(PhotonNetwork.rooms);
    }

    [Fact]
    public void JoinTableFromEntry()
    {
        // join_room only copies Entry1's name and prize into omni. The test adds Table1 to
        // PhotonNetwork.rooms before JoinSelectedRoom sets pun_roomjoined.
        Menu.join_room(Find("Entry1"));
        Assert.Equal("Table1", omni.temp_room_name);
        Assert.Equal("500", omni.temp_room_prize);
        Assert.False(omni.pun_roomjoined);
        PhotonNetwork.rooms["Table1"] = new Room { Name = "Table1" };
        Menu.JoinSelectedRoom();
        Assert.True(omni.pun_roomjoined);
        Assert.Equal("Table1", PhotonNetwork.room.Name);
        Menu.left_room();
        Assert.False(omni.pun_roomjoined);
        Assert.Null(PhotonNetwork.room);
    }

    [Theory]
    [InlineData(1, 300)]
    [InlineData(2, 700)]
    [InlineData(3, 1000)]
    public void PlayComputerNeedsLevelCoinsThenLoadsTable(int level, int coins)
    {
        // One coin under the level's price is refused and the exact price passes, so levels 1, 2
        // and 3 cost 300, 700 and 1000.
        omni.my_coins = coins - 1;
        Menu.play_ai(level);
        Assert.NotNull(Menu.ai_errors.text);
        omni.my_coins = coins;
        Menu.play_ai(level);
        Assert.Equal(coins, omni.ai_coins);
        Assert.Equal(level, mp_manager.ai_level);
        Assert.NotNull(Find("CueController"));
    }

    [Fact]
    public void TrainLoadsTable()
    {
        Menu.train();
        Assert.NotNull(Find("CueController"));
    }

    [Fact]
    public void RewardedAdCoinsReachThePlayer()
    {
        Router.AdsCallReceive(4);
        Assert.Equal(150, omni.my_coins);
        Menu.sub_coins(50);
        Assert.Equal(100, omni.my_coins);
    }
}
