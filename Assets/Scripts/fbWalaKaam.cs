/*
 * Drives Facebook login through the Facebook Unity SDK. It copies the player's name, id and
 * picture into static omni fields and builds a scrollable list of rows from the Graph friends
 * reply plus omni.naam/omni.numb. The usual chain is Awake → FB.Init → OnInitComplete → GetName →
 * NameCallback → GetInfo, and GetInfo then calls getMyPP (profile picture) and QueryScores (friend
 * list). The PlayerPrefs keys "FirstFb", "fbll" and "fnd" carry the login, menu and
 * friend-permission state between launches, and LogOut resets all three. DealWithFBMenus toggles
 * three panels to match the login state.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;
using Facebook.MiniJSON;
using System;
using UnityEngine.UI;

public class fbWalaKaam : MonoBehaviour
{
    public GameObject ScoreEntryPanel;
    public GameObject ScoreScrollList;

    Texture2D profilePic;

    public GameObject UIFBIsLoggedIn;
    public GameObject UIFBNotLoggedIn;
    public GameObject UIFBFrndNotLoggedIn;
    //Unit Facebook UI Elemets
    public GameObject UIFBAvatar;
    public GameObject UIFBUserName;

	List<object> scoresList;

	public osWalaKaam os_script;

	/// <summary>
	/// Set once a non-empty friend reply has been rendered, and cleared only by LogOut. While it is
	/// true, ScoresCallback ignores replies and QueryScores skips the request.
	/// </summary>
	bool hasFriends;

    void Awake()
    {
        // When already logged in, Init is skipped, so OnInitComplete doesn't run from here. The
        // menus reflect the current state straight away.
        if (!FB.IsLoggedIn)
        {
            FB.Init(OnInitComplete, null , null);
        }

        DealWithFBMenus(FB.IsLoggedIn);
    }

    public void FBlogin()
    {
        Debug.Log("Fb loginnn  " + FB.IsLoggedIn);
        // After a first successful login, only the menus are refreshed while the session lasts;
        // once it is gone, login shows the prompt again.
        if (PlayerPrefs.GetInt("FirstFb") == 1 && FB.IsLoggedIn)
        {
            DealWithFBMenus(FB.IsLoggedIn);
        }
        else
        {
            login();
        }
    }

    // InteractFB
    public void login()
    {
        // An existing session goes straight to the name fetch. Otherwise only public_profile is
        // requested, and HandleResult_Login carries on from there.
        if (FB.IsLoggedIn)
        {
            GetName();
            Debug.Log("Get nanme loginnn....");
        }
        else
        {
            var perms = new List<string>() { "public_profile" };

            FB.LogInWithReadPermissions(perms, HandleResult_Login);
        }
    }

    public void login2()
    {
        Debug.Log("login friebnds222");
        // Friend access is asked for separately. Only a successful reply fetches the list and
        // stores "fnd".
        var perms = new List<string>() { "user_friends" };

        FB.LogInWithReadPermissions(perms, HandleResult_PublishPerms);
    }

    public void ShareWithFriends()
    {
        // The share result is only logged by HandleResult_Share.
        FB.ShareLink(
            new Uri("https://play.google.com/store/apps/details?id=com.example.teen.patti.multiplayer.real.gold"),
            "Teen Patti",
            "Look I'm sharing a link",
            new Uri("http://i.imgur.com/j4M7vCO.jpg"),
            HandleResult_Share);
    }

    public void getMyPP()
    { FB.API("/me/picture", HttpMethod.GET, ProfilePhotoCallback); }


    public void GetName()
    {
        // NameCallback reads only "name" and "id" from this reply.
        FB.API("/me?fields=name,id,picture", HttpMethod.GET, NameCallback);
    }

    public void QueryScores()
    {
        // A "fnd" of 0 means user_friends was never granted, so permission is requested first and
        // HandleResult_PublishPerms fetches the list. hasFriends blocks refetching once a
        // non-empty list is built.
        if (PlayerPrefs.GetInt("fnd") == 0)
        {
            login2();
        }
        else if (!hasFriends)
        {
            FB.API("/me?fields=friends.fields(name,id,picture)", HttpMethod.GET, ScoresCallback);
        }
    }

    void NameCallback(IGraphResult result)
    {
        // On error only the menus are refreshed. On success the name and id go into omni and
        // PlayerPrefs "MyName", and GetInfo then continues the chain.
        if (result.Error != null)
        {
            Debug.Log("Error Response:\n" + result.Error);
            DealWithFBMenus(FB.IsLoggedIn);
        }
        else
        {
            var res = Json.Deserialize(result.RawResult) as IDictionary;
            string fb_name = res["name"].ToString();
            string fb_id = res["id"].ToString();
            omni.my_fbid = fb_id;
            omni.my_fb_name = fb_name;
			omni.my_name = fb_name;

            os_script.AssignTagOS();

            PlayerPrefs.SetString("MyName", fb_name);

			GetInfo();
        }
    }

    void ProfilePhotoCallback(IGraphResult result)
    {

        // The texture is cached only when the reply has no error and carries one.
        // HandleResult_ProfilePicture later builds the avatar from this cached field.
        if (String.IsNullOrEmpty(result.Error) && result.Texture != null)
        {
            profilePic = result.Texture;
        }
        HandleResult_ProfilePicture(result);
    }

    void ScoresCallback(IGraphResult result)
    {
        Debug.Log("Scores callback: " + result.RawResult);
        if (!hasFriends)
        {
            foreach (Transform child in ScoreScrollList.transform)
            {
                Destroy(child.gameObject);
            }
            // Destroy only takes effect at the end of the frame, so the old rows are detached now.
            // That keeps childCount, used for the height below, counting only the rows built in
            // this call.
            ScoreScrollList.transform.DetachChildren();


            var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;

            object friends;
            List<object> scores = new List<object>();
            // Without a reply or a "friends" key no friend rows are built, but the rows from omni
            // below are still added.
            if (dict != null && dict.TryGetValue("friends", out friends))
            {
                scores = (List<object>)((Dictionary<string, object>)friends)["data"];

                if (scores.Count > 0)
                {
                    // hasFriends is set only for a non-empty list, so an empty reply still allows
                    // a later refetch.
                    hasFriends = true;
                }

                if (scores.Count > 0)
                {
                    for (int i = 0; i < scores.Count; i++)
                    {
                        var entry = (Dictionary<string, object>)scores[i];
                        GameObject scoreEntry = (GameObject)Instantiate(ScoreEntryPanel);

                        scoreEntry.transform.SetParent(ScoreScrollList.transform);

                        Transform friendName = scoreEntry.transform.Find("FriendName");
                        Transform friendScore = scoreEntry.transform.Find("FriendScore");
                        Transform friendID = scoreEntry.transform.Find("FriendID");

                        Text nameText = friendName.GetComponent<Text>();
                        Text scoreText = friendScore.GetComponent<Text>();
                        Text friendIDText = friendID.GetComponent<Text>();

                        nameText.text = (string)entry["name"];
                        friendIDText.text = (string)entry["id"];


                        Transform userAvatarplace = scoreEntry.transform.Find("FriendAvatar");
                        Image UserAvatar = userAvatarplace.GetComponent<Image>();
                        // Each avatar arrives asynchronously. The lambda captures this row's
                        // Image, so a late reply still fills the right row.
                        FB.API(Util.GetPictureURL((string)entry["id"], 128, 128), HttpMethod.GET, (IGraphResult pictureResult) =>
                        {
                            if (pictureResult.Error != null)
                            {
                                Debug.Log(pictureResult.Error);
                            }
                            else
                            {
                                UserAvatar.sprite = Sprite.Create(pictureResult.Texture, new Rect(0, 0, pictureResult.Texture.width, pictureResult.Texture.height), new Vector2(0.5f, 0.5f), 100.0f);
                            }
                        });

                        // SetParent keeps world scale by default, so the local transform is reset
                        // to fit the list's own scale and depth.
                        scoreEntry.transform.localScale = UnityEngine.Vector3.one;
                        scoreEntry.transform.localPosition = new UnityEngine.Vector3(scoreEntry.transform.localPosition.x, scoreEntry.transform.localPosition.y, 0);
                        scoreEntry.transform.localRotation = UnityEngine.Quaternion.identity;
                    }
                }

            }

            //notfound

            for (int i = 0; i < omni.numb.Count; i++)
            {
                // One row per omni.numb entry, paired by index with omni.naam, which therefore
                // needs at least as many entries. These rows get no avatar.
                GameObject scoreEntry = (GameObject)Instantiate(ScoreEntryPanel);

                scoreEntry.transform.SetParent(ScoreScrollList.transform);

                Transform friendName = scoreEntry.transform.Find("FriendName");
                Transform friendID = scoreEntry.transform.Find("FriendID");

                Text nameText = friendName.GetComponent<Text>();
                Text friendIDText = friendID.GetComponent<Text>();

                nameText.text = omni.naam[i];
                friendIDText.text = omni.numb[i];

                scoreEntry.transform.localScale = UnityEngine.Vector3.one;
            }
            // The list height is 210 units per row. For example, 3 friend rows plus 2 omni rows
            // make 5 children, giving a height of 1050.
            ScoreScrollList.GetComponent<RectTransform>().sizeDelta = new Vector2(ScoreScrollList.GetComponent<RectTransform>().sizeDelta.x, (210 * ScoreScrollList.transform.childCount));
        }

    }

    private void OnInitComplete()
    {

        // "fbll" is 1 once GetInfo has completed before. "FirstFb" is 1 after a successful login,
        // and with a live session it resumes the name fetch without prompting.
        if (PlayerPrefs.GetInt("fbll") == 1)
        {
            DealWithFBMenus(FB.IsLoggedIn);
        }



        if (PlayerPrefs.GetInt("FirstFb") == 1)
        {
            if (FB.IsLoggedIn)
            {
                omni.fb_login = true;
                GetName();
            }

        }
    }

    protected void HandleResult_Login(IResult result)
    {
        // A null result returns without changing omni.fb_login or the menus.
        if (result == null)
        {
            Debug.Log("Null Response");

            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response: " + result.Error);
            omni.fb_login = false;
            DealWithFBMenus(FB.IsLoggedIn);
        }

        else if (result.Cancelled)
        {
            omni.fb_login = false;

            Debug.Log("Cancelled Response: " + result.RawResult);

            DealWithFBMenus(FB.IsLoggedIn);
        }

        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("FB is logged in");

            // Marks that a login has succeeded, so later launches and FBlogin can reuse the
            // session.
            PlayerPrefs.SetInt("FirstFb", 1);

            omni.fb_login = true;
            GetName();
            Debug.Log("Success Response: " + result.RawResult);
        }

        else
        {
            omni.fb_login = false;

            Debug.Log("Empty Response");

            DealWithFBMenus(FB.IsLoggedIn);
        }
    }

    void GetInfo()
    {
        getMyPP();
        Debug.Log("Infooooooo");

        // The first completed fetch stores "fbll" = 1, which OnInitComplete reads on later
        // launches.
        if (PlayerPrefs.GetInt("fbll") == 0)
        {
            PlayerPrefs.SetInt("fbll", 1);

            if( omni.pun_roomjoined )
            {
                UIFBNotLoggedIn.SetActive(false);
                UIFBFrndNotLoggedIn.SetActive(false);
                UIFBIsLoggedIn.SetActive(true);

            }
        }


        Text fb_userName = UIFBUserName.GetComponent<Text>();
        fb_userName.text = omni.my_name;
        omni.my_fb_name = omni.my_name;

        UIFBIsLoggedIn.SetActive(true);
        UIFBNotLoggedIn.SetActive(false);
        UIFBFrndNotLoggedIn.SetActive(false);


        // Starts the friend list, either directly or through the permission request when "fnd" is
        // 0.
        QueryScores();

    }

    private void DealWithFBMenus(bool isLoggedIn)
    {
        // The name label is written only when omni.my_name has been set.
        if (isLoggedIn)
        {
            UIFBIsLoggedIn.SetActive(true);
            UIFBNotLoggedIn.SetActive(false);
            UIFBFrndNotLoggedIn.SetActive(false);
            if (omni.my_name != null)
            {
                Text fb_userName = UIFBUserName.GetComponent<Text>();
                fb_userName.text = omni.my_name;
                omni.my_fb_name = omni.my_name;
            }
        }
        else
        {
            Debug.Log("paaa gggg");
            UIFBIsLoggedIn.SetActive(false);
            UIFBNotLoggedIn.SetActive(true);
            UIFBFrndNotLoggedIn.SetActive(true);
        }
    }
    protected void HandleResult_PublishPerms(IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response");

            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response: " + result.Error);
        }

        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response: " + result.RawResult);
        }

        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response: " + result.RawResult);

            // Storing "fnd" = 1 makes later QueryScores calls skip the permission prompt.
            FB.API("/me?fields=friends.fields(name,id,picture)", HttpMethod.GET, ScoresCallback);

            PlayerPrefs.SetInt("fnd", 1);
        }
        else
        {
            Debug.Log("Empty Response");
        }
    }

    protected void HandleResult_ProfilePicture(IResult result)
    {
        if (result == null)
        {
            DealWithFBMenus(FB.IsLoggedIn);
            Debug.Log("Null Response");

            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response: " + result.Error);
        }

        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response: " + result.RawResult);
        }

        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response: " + result.RawResult);

            // The sprite uses the full cached texture, a centred pivot and 100 pixels per unit. It
            // is shared through omni.my_fbpic as well as shown in the avatar image.
            Sprite avatar = Sprite.Create(profilePic, new Rect(0, 0, profilePic.width, profilePic.height), new Vector2(0.5f, 0.5f), 100.0f);

            UIFBAvatar.GetComponent<Image>().sprite = avatar;

            omni.my_fbpic = avatar;
        }
        else
        {
            Debug.Log("Empty Response");
        }
    }

    protected void HandleResult_Share(IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response");

            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response: " + result.Error);
        }

        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response: " + result.RawResult);
        }

        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response: " + result.RawResult);
        }
        else
        {
            Debug.Log("Empty Response");
        }
    }

	public void OffFrndInvitebtn(string FbId,int frndid )
	{
		foreach (Transform child in ScoreScrollList.transform)
		{
			// Depends on the row prefab layout, with child 7 holding the id text and child 8 the
			// invite button. Every row whose id matches is affected.
			string rowFbId = child.transform.GetChild(7).gameObject.GetComponent<Text>().text;
			Debug.Log(FbId + "  :f111111111111111111111:  " + rowFbId);
			if (FbId.Equals(rowFbId))
			{
				child.transform.GetChild(8).gameObject.GetComponent<Button>().interactable = false;
			}
		}
	}
	public void OnFrndInvitebtn(string FbId)
	{
		foreach (Transform child in ScoreScrollList.transform)
		{
			string rowFbId = child.transform.GetChild(7).gameObject.GetComponent<Text>().text;
			if (FbId.Equals(rowFbId))
			{
				// The button is shown as well as enabled, because it may have been hidden.
				child.transform.GetChild(8).gameObject.SetActive(true);
				child.transform.GetChild(8).gameObject.GetComponent<Button>().interactable = true;
			}
		}
	}

    public void mySetScore(string myscoring)
    {
    }


    public void LogOut()
    {
        if (FB.IsLoggedIn)
        {
            // Only a live session is logged out. All three PlayerPrefs flags and hasFriends are
            // reset, so the next login repeats the full first-time chain.
            FB.LogOut();
			os_script.UnAssignTagOS();
            PlayerPrefs.SetInt("fbll", 0);
            PlayerPrefs.SetInt("fnd", 0);
            PlayerPrefs.SetInt("FirstFb", 0);
			hasFriends = false;
            omni.fb_login = false;
            omni.my_fbid = string.Empty;
            // Reloads the scene at build index 0.
            Application.LoadLevel(0);
        }
    }

}
