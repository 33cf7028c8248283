/*
 * Tests fbWalaKaam on FBManager. FBlogin goes through the Facebook stub, whose account comes from
 * the FACEBOOK_ACCOUNT file that Game sets. The tests check what login writes to omni,
 * PlayerPrefs, the OneSignal tag and the panels, then cover the friend rows, sharing, invite
 * buttons, LogOut and the menu once logged in.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FacebookTests : Game
{
    static fbWalaKaam Fb => Find<fbWalaKaam>("FBManager");
    static Transform Rows => Fb.ScoreScrollList.transform;
    /// <summary>
    /// Gives row i of the friends list, then its named child. GetChild throws past the last row,
    /// and Find gives null when no child has that name.
    /// </summary>
    static Transform Row(int i, string child) => Rows.GetChild(i).Find(child);

    [Fact]
    public void LoginFillsNameIdTagAvatarAndPanels()
    {
        Fb.FBlogin();
        Assert.True(omni.fb_login);
        Assert.Equal("Sample Player", omni.my_name);
        Assert.Equal("1001", omni.my_fbid);
        Assert.Equal("Sample Player", PlayerPrefs.values["MyName"]);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstFb"));
        Assert.Equal("1001", OneSignal.tags["fb_id"]);
        Assert.NotNull(Fb.UIFBAvatar.GetComponent<Image>().sprite);
        Assert.Equal("Sample Player", Fb.UIFBUserName.GetComponent<Text>().text);
        Assert.True(Fb.UIFBIsLoggedIn.activeSelf);
        Assert.False(Fb.UIFBNotLoggedIn.activeSelf || Fb.UIFBFrndNotLoggedIn.activeSelf);
    }

    [Fact]
    public void LoginPromptsAgainOnceStoredSessionIsGone()
    {
        // FirstFb is already 1 while FB is logged out, since Game's constructor calls FB.LogOut.
        // FBlogin must still end with both FB.IsLoggedIn and omni.fb_login true.
        PlayerPrefs.SetInt("FirstFb", 1);
        Fb.FBlogin();
        Assert.True(FB.IsLoggedIn && omni.fb_login);
        Assert.True(Fb.UIFBIsLoggedIn.activeSelf);
    }

    [Fact]
    public void CancelledLoginKeepsLoggedOutPanels()
    {
        // With no account file named, login does not succeed and both not-logged-in panels stay
        // up.
        Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", null);
        Fb.FBlogin();
        Assert.False(omni.fb_login);
        Assert.False(Fb.UIFBIsLoggedIn.activeSelf);
        Assert.True(Fb.UIFBNotLoggedIn.activeSelf && Fb.UIFBFrndNotLoggedIn.activeSelf);
    }

    [Fact]
    public void FriendsListHasFriendRowsThenOmniRowsAndIsBuiltOnce()
    {
        omni.numb.Add("923001234567");
        omni.naam.Add("Phone Friend");
        Fb.FBlogin();
        Assert.Equal(1, PlayerPrefs.GetInt("fnd"));
        // Two Facebook friends come first, then one row for the omni.numb and omni.naam entry,
        // with the number as its ID. The list height for these three rows is 630.
        Assert.Equal(3, Rows.childCount);
        Assert.Equal("First Friend", Row(0, "FriendName").GetComponent<Text>().text);
        Assert.Equal("1003", Row(1, "FriendID").GetComponent<Text>().text);
        Assert.Equal("picture of 1003", Row(1, "FriendAvatar").GetComponent<Image>().sprite.name);
        Assert.Equal("Phone Friend", Row(2, "FriendName").GetComponent<Text>().text);
        Assert.Equal("923001234567", Row(2, "FriendID").GetComponent<Text>().text);
        Assert.Equal(630, Fb.ScoreScrollList.GetComponent<RectTransform>().sizeDelta.y);
        // Querying again must not add rows: there are still three, and the log text appears once
        // across both queries.
        Fb.QueryScores();
        Run(0.02f);
        Assert.Equal(3, Rows.childCount);
        Assert.Single(Regex.Matches(output.ToString(), "login friebnds222"));
    }

    [Fact]
    public void ShareButtonClickPosts()
    {
        Fb.FBlogin();
        Find<FacebookShareButton>("ShareButton").OnMouseDown();
        Assert.Matches("Success Response: .*postId.*1001_", output.ToString());
    }

    [Fact]
    public void InviteButtonsFollowFriendId()
    {
        Fb.FBlogin();
        // Only the row whose FriendID is 1003 (row 1) loses its Invite button. OnFrndInvitebtn
        // with the same id enables it again.
        Fb.OffFrndInvitebtn("1003", 0);
        Assert.True(Row(0, "Invite").GetComponent<Button>().interactable);
        Assert.False(Row(1, "Invite").GetComponent<Button>().interactable);
        Fb.OnFrndInvitebtn("1003");
        Assert.True(Row(1, "Invite").GetComponent<Button>().interactable);
    }

    [Fact]
    public void LogOutClearsTagAndFlagsAndReloadsMenu()
    {
        Fb.FBlogin();
        Fb.LogOut();
        Assert.Empty(OneSignal.tags);
        Assert.Equal(0, PlayerPrefs.GetInt("fbll") + PlayerPrefs.GetInt("fnd") + PlayerPrefs.GetInt("FirstFb"));
        Assert.False(omni.fb_login);
        Assert.True(Find("UIFBNotLoggedIn").activeSelf);
        // GameObject.Find returns only active objects, so null means the logged-in panel is hidden
        // or gone after the menu reloads.
        Assert.Null(Find("UIFBIsLoggedIn"));
    }

    [Fact]
    public void MenuShowsPictureAndFriendsOnceLoggedIn()
    {
        Fb.FBlogin();
        Run(0.02f);
        Assert.Same(omni.my_fbpic, Find<Image>("ProfilePicture").sprite);
        Assert.NotNull(omni.my_fbpic);
        Menu.friends_btn();
        Assert.True(Menu.scrol_view2.activeSelf);
        Assert.False(Menu.fb_login_btn.activeSelf);
    }
}
