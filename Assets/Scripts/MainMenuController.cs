/*
 * Drives a game's main menu: it toggles panels, sells table textures and cues, checks room
 * creation and AI matches against the coin balance, and passes most actions as string-named
 * messages to a GameObject called "mp_manager". That object is cached in the static mp_obj by
 * Update, and every forward is guarded by a null check, so actions taken before it is found are
 * silently dropped. Ownership and current choices live in PlayerPrefs keys. The balance is read
 * from omni.my_coins but changed only by messages to the manager. Start subscribes add_coins to
 * the ad controller's event and OnDestroy removes it.
 */
#pragma warning disable 0219

[System.Serializable]
public class MainMenuController: UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject fb_obj;
	public UnityEngine.GameObject fb_login_btn;
	public UnityEngine.GameObject pun_connected;
	public UnityEngine.GameObject pun_notconnected;
	public UnityEngine.GameObject Loading_Screen;
	public UnityEngine.GameObject First_Screen;
	public UnityEngine.GameObject Room_Created;
	public UnityEngine.GameObject No_Room;
	public UnityEngine.GameObject CR_Menu;
	public UnityEngine.GameObject AI_Menu;
	public UnityEngine.GameObject Options_Menu;
	public UnityEngine.GameObject Shop_Menu;
	public UnityEngine.GameObject room_entry;
	public UnityEngine.GameObject room_entry_parent;
	public UnityEngine.GameObject scrol_view1;
	public UnityEngine.GameObject scrol_view2;
	public UnityEngine.UI.InputField room_name_txt;
	public UnityEngine.UI.InputField room_prize_txt;
	public UnityEngine.UI.Text my_name_txt;
	public UnityEngine.UI.Text my_coins_txt;
	public UnityEngine.UI.Text my_coins_txt1;
	public UnityEngine.UI.Text my_coins_txt2;
	public UnityEngine.UI.Text my_coins_txt3;
	public UnityEngine.UI.Text my_coins_txt4;
	public UnityEngine.UI.Text my_rank_txt;
	public UnityEngine.UI.Text cr_errors;
	public UnityEngine.UI.Text ai_errors;
	public UnityEngine.UI.Text shop_errors;
	public UnityEngine.Sprite join;
	public UnityEngine.Sprite ins_coins;
	public UnityEngine.Sprite busy;
	public UnityEngine.GameObject tex_buy_btn1;
	public UnityEngine.GameObject tex_buy_btn2;
	public UnityEngine.GameObject tex_buy_btn3;
	public UnityEngine.GameObject tex_buy_btn4;
	public UnityEngine.GameObject tex_buy_btn5;
	public UnityEngine.GameObject tex_buy_btn6;
	public UnityEngine.Sprite selected_img;
	public UnityEngine.Sprite select_img;
	public UnityEngine.Sprite buy_img;
	private UnityEngine.Vector3 scale;
	private int ind;
	private int shop_ind;
	private static bool islogin;
	
	public UnityEngine.Sprite sound_on;
	public UnityEngine.Sprite sound_off;
	public UnityEngine.UI.Image s_btn;
	public UnityEngine.AudioClip clik;
	public UnityEngine.AudioSource asource;
	
	
	public UnityEngine.GameObject ExitPopUp;
	
    /// <summary>
    /// Static, so the cached manager is shared by every instance and outlives this menu. Unity
    /// makes a destroyed object compare equal to null, so Update finds it again after it is
    /// destroyed.
    /// </summary>
    static UnityEngine.GameObject mp_obj;
    UnityEngine.GameObject proom_entry;
    bool aagay_barho = false;
    bool others = false;
    bool temp_fb_login;
    bool zload;
	
	public virtual void  Start()
	{
		// Keeps Update, Invoke timers and the manager running while the app is not focused.
		UnityEngine.Application.runInBackground = true;
		// Opens on the first scroll view. If omni.pun_roomcreated is set and a manager is already
		// cached, it also asks the manager to leave that room.
		others_btn();
		zload = omni.pns_go;
		// The two-second delay gives Update time to find mp_manager before the saved texture is
		// sent. If the manager is still missing then, nothing is sent.
		Invoke("set_default_tex", 2);
        // amgr equal to 1 shows the sound_off sprite. A missing key reads as 0, so sound shows as
        // on by default.
        if (UnityEngine.PlayerPrefs.GetInt("amgr", 0) == 1)
            s_btn.sprite = sound_off;
        else
            s_btn.sprite = sound_on;
        omni.isgo = false;
		omni.nass_gya = false;
		omni.izat = false;
		omni.other_fbid = null;
		// Coins from rewarded ads reach the player through mp_obj while the menu lives.
		asliAdsController.OnCoinPurchaseCall += add_coins;
    }

	public virtual void  OnDestroy()
	{
		// The event is reached through the class, so without this removal it would keep calling
		// add_coins on a destroyed menu.
		asliAdsController.OnCoinPurchaseCall -= add_coins;
	}

	public virtual void  Update()
	{
		// The lookup repeats each frame until the multiplayer manager is found.
		if (mp_obj == null)
			mp_obj = UnityEngine.GameObject.Find("mp_manager");
	}
	
	/// <summary>
	/// Re-sends the saved texture index, which defaults to 0 when "kapra" was never written.
	/// </summary>
	public virtual void  set_default_tex()
	{
		if (mp_obj != null)
			mp_obj.SendMessage("texture_setting", UnityEngine.PlayerPrefs.GetInt("kapra", 0));
	}
	/// <summary>
	/// Index 0 is free. Indices 1 to 5 are checked against the keys kapra2 to kapra6. An owned
	/// index is saved as current and sent. An unowned one costs 1000 coins, with a balance of
	/// exactly 1000 enough. Otherwise an error shows for five seconds. Example: cloth 3, 1200
	/// coins, kapra4 unset: sub_coins(1000), kapra4 becomes 1, and 3 is sent. Any other index does
	/// nothing.
	/// </summary>
	public virtual void  texture_setting(int cloth)
	{
		if (cloth == 0)
		{
			UnityEngine.PlayerPrefs.SetInt("kapra", 0);
			if (mp_obj != null)
				mp_obj.SendMessage("texture_setting", cloth);
        }
		else if (cloth == 1)
		{
			if (UnityEngine.PlayerPrefs.GetInt("kapra2", 0) == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("kapra", cloth);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else if (omni.my_coins >= 1000)
			{
				// The balance is only checked here; the deduction itself happens inside the
				// manager.
				sub_coins(1000);
				UnityEngine.PlayerPrefs.SetInt("kapra2", 1);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				// Each failure schedules its own clear. A pending clear from an earlier failure
				// can therefore wipe a newer message before its five seconds are up.
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cloth == 2)
		{
			if (UnityEngine.PlayerPrefs.GetInt("kapra3", 0) == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("kapra", cloth);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else if (omni.my_coins >= 1000)
			{
				sub_coins(1000);
				UnityEngine.PlayerPrefs.SetInt("kapra3", 1);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cloth == 3)
		{
			if (UnityEngine.PlayerPrefs.GetInt("kapra4", 0) == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("kapra", cloth);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else if (omni.my_coins >= 1000)
			{
				sub_coins(1000);
				UnityEngine.PlayerPrefs.SetInt("kapra4", 1);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cloth == 4)
		{
			if (UnityEngine.PlayerPrefs.GetInt("kapra5", 0) == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("kapra", cloth);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else if (omni.my_coins >= 1000)
			{
				sub_coins(1000);
				UnityEngine.PlayerPrefs.SetInt("kapra5", 1);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cloth == 5)
		{
			if (UnityEngine.PlayerPrefs.GetInt("kapra6", 0) == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("kapra", cloth);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else if (omni.my_coins >= 1000)
			{
				sub_coins(1000);
				UnityEngine.PlayerPrefs.SetInt("kapra6", 1);
				if (mp_obj != null)
					mp_obj.SendMessage("texture_setting", cloth);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
    }
	
	public virtual void  cpack()
	{
    }
	
	/// <summary>
	/// Cue 0 is always set without cost. Cues 1 to 4 cost 2500, 5000, 7500 and 10000, and the check
	/// is strictly greater. With 2500 coins cue 1 is refused; with 2501 it is bought, and both
	/// "sotti" and its own key are written.
	/// </summary>
	public virtual void  cue_set(int cue)
	{
		if (cue == 0)
			UnityEngine.PlayerPrefs.SetInt("sotti", cue);
		else if (cue == 1)
		{
			if (UnityEngine.PlayerPrefs.GetInt("jelly", 0) == 1)
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
			else if (omni.my_coins > 2500)
			{
				sub_coins(2500);
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
				UnityEngine.PlayerPrefs.SetInt("jelly", 1);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cue == 2)
		{
			if (UnityEngine.PlayerPrefs.GetInt("fire", 0) == 1)
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
			else if (omni.my_coins > 5000)
			{
				sub_coins(5000);
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
				UnityEngine.PlayerPrefs.SetInt("fire", 1);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cue == 3)
		{
			if (UnityEngine.PlayerPrefs.GetInt("prime", 0) == 1)
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
			else if (omni.my_coins > 7500)
			{
				sub_coins(7500);
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
				UnityEngine.PlayerPrefs.SetInt("prime", 1);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
		else if (cue == 4)
		{
			if (UnityEngine.PlayerPrefs.GetInt("stone", 0) == 1)
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
			else if (omni.my_coins > 10000)
			{
				sub_coins(10000);
				UnityEngine.PlayerPrefs.SetInt("sotti", cue);
				UnityEngine.PlayerPrefs.SetInt("stone", 1);
            }
			else
			{
				UnityEngine.Debug.Log("Not Enough Coins...!");
				shop_errors.text = "Sorry You Dont Have Sufficient Coins...";
				Invoke("clr_shop_errors", 5);
			}
		}
    }
	
	/// <summary>
	/// Plays the click and records the index passed in by the button.
	/// </summary>
	public virtual void  shop_index_set(int temp_ind)
	{
		asource.PlayOneShot(clik);
        shop_ind = temp_ind;
    }
	
	public virtual void  index_set(int temp_ind)
	{
		asource.PlayOneShot(clik);
        ind = temp_ind;
    }
	
	/// <summary>
	/// Uses whatever room name and prize join_room(GameObject) last stored in omni.
	/// </summary>
	public virtual void  JoinSelectedRoom()
	{
		if (mp_obj != null)
			mp_obj.SendMessage("join_room");
	}
	
	public virtual void  ExitPopup()
	{
		// SendMessage targets this same GameObject, so another component on it must define
		// NativeShow. Otherwise Unity logs an error, because a receiver is required by default.
		SendMessage("NativeShow");
		ExitPopUp.SetActive(true);
	}
	
	public virtual void  Yes()
	{
		SendMessage("NativeHide");
		// Has no effect when running in the editor.
		UnityEngine.Application.Quit();
	}
	
	public virtual void  CancelExit()
	{
		SendMessage("NativeHide");
		ExitPopUp.SetActive(false);
	}
	
	public virtual void  rate_me()
	{
		asource.PlayOneShot(clik);
		UnityEngine.Application.OpenURL("market://details?id=com.example.billiard");
    }
	
	public virtual void  more_games()
	{
		asource.PlayOneShot(clik);
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
	
	public virtual void  help_me()
	{
        asource.PlayOneShot(clik);
    }
	
	/// <summary>
	/// Flips amgr between 0 and 1 and swaps the icon to match, so the stored value and the sprite
	/// stay in step.
	/// </summary>
	public virtual void  sound_btn()
	{
        if (UnityEngine.PlayerPrefs.GetInt("amgr", 0) == 1)
        {
            s_btn.sprite = sound_on;
            UnityEngine.PlayerPrefs.SetInt("amgr", 0);
        }
        else
        {
            s_btn.sprite = sound_off;
            UnityEngine.PlayerPrefs.SetInt("amgr", 1);
        }
    }
	
	/// <summary>
	/// The handler for ad rewards. If the manager has not been found, the amount is lost.
	/// </summary>
	public virtual void  add_coins(int amt)
	{
		if (mp_obj != null)
			mp_obj.SendMessage("add_coins", amt);
	}
	public virtual void  sub_coins(int amt)
	{
		if (mp_obj != null)
			mp_obj.SendMessage("sub_coins", amt);
	}

	/// <summary>
	/// Shows the first list and hides the friends list and the login button. It is the same view
	/// Start opens with.
	/// </summary>
	public virtual void  others_btn()
	{
		asource.PlayOneShot(clik);
		others = false;
		scrol_view1.SetActive(true);
		scrol_view2.SetActive(false);
		fb_login_btn.SetActive(false);
		if (omni.pun_roomcreated)
			if (mp_obj != null)
				mp_obj.SendMessage("left_room");

	}
	
	/// <summary>
	/// A logged-in player sees the second list, and fb_obj is asked to QueryScores to fill it.
	/// Otherwise only the login button shows.
	/// </summary>
	public virtual void  friends_btn()
	{
		asource.PlayOneShot(clik);
		others = true;
		scrol_view1.SetActive(false);
		if (omni.fb_login)
		{
			scrol_view2.SetActive(true);
			fb_login_btn.SetActive(false);
            fb_obj.SendMessage("QueryScores");
        }
        else 
		{
			fb_login_btn.SetActive(true);
			scrol_view2.SetActive(false);
		}
	}

	/// <summary>
	/// Checks run in order, and the first failure wins: name too long, name empty, prize empty,
	/// prize not an integer or above the balance. Example: prize "12a", or "500" with 400 coins,
	/// both give the insufficient-coins message. All errors clear after five seconds.
	/// </summary>
	public virtual void  create_room()
	{
		if (mp_obj != null)
		{
			UnityEngine.Debug.Log("kokokokookok");
			// Both values are written to omni before the checks, so rejected input still stays
			// there.
			omni.croom_name = room_name_txt.text;
			omni.croom_prize = room_prize_txt.text;
			// Names of 11 characters or more are rejected.
			if (omni.croom_name.Length >= 11)
			{
				UnityEngine.Debug.Log("Table Name Must be Less Than 11 Characters...");
				cr_errors.text = "Table Name Must be Less Than 11 Characters...";
				Invoke("clr_cr_errors", 5);
			}
			else if (omni.croom_name.Length == 0)
			{
				UnityEngine.Debug.Log("Please Input Table Name...");
				cr_errors.text = "Please Input Table Name...";
				Invoke("clr_cr_errors", 5);
			}
			else if (room_prize_txt.text.Length == 0)
			{
				UnityEngine.Debug.Log("Please Input Coins For Challenge...");
				cr_errors.text = "Please Input Coins For Challenge...";
				Invoke("clr_cr_errors", 5);
			}
			else if (!System.Int32.TryParse(room_prize_txt.text, out int prize) || prize > omni.my_coins)
			{
				UnityEngine.Debug.Log("You Have Insufficient Coins For Challenge...");
				cr_errors.text = "You Have Insufficient Coins For Challenge...";
				Invoke("clr_cr_errors", 5);
			}
			else 
			{
				// Clears any earlier error before the manager is asked to create the room.
				cr_errors.text = null;
				mp_obj.SendMessage("create_room");
			}
		}
	}
	
	public virtual void  clr_shop_errors()
	{
		shop_errors.text = null;
	}
	
	public virtual void  clr_cr_errors()
	{
		cr_errors.text = null;
	}
	
	public virtual void  clr_ai_errors()
	{
		ai_errors.text = null;
	}
	
	/// <summary>
	/// Expects the clicked entry to have at least two children, name text first and prize text
	/// second. GetChild throws if there are fewer.
	/// </summary>
	public virtual void  join_room(UnityEngine.GameObject go)
	{
		omni.temp_room_name = go.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text;
		omni.temp_room_prize = go.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text;
		if (mp_obj != null)
			mp_obj.SendMessage("join_room");
	}
	
	/// <summary>
	/// Levels 1, 2 and 3 need at least 300, 700 and 1000 coins, and that amount is stored as
	/// omni.ai_coins. Example: level 2 with exactly 700 coins passes. set_ai is sent before play_ai
	/// so the level is in place when the match starts. Other levels do nothing.
	/// </summary>
	public virtual void  play_ai(int lvl)
	{
		if (mp_obj != null)
		{
			if (lvl == 1)
			{
				if (omni.my_coins >= 300)
				{
					ai_errors.text = null;
					omni.ai_coins = 300;
					mp_obj.SendMessage("set_ai", lvl);
					mp_obj.SendMessage("play_ai");
				}
				else
				{
					UnityEngine.Debug.Log("You Have Insufficient Coins For Challenge...");
					ai_errors.text = "You Have Insufficient Coins For Challenge...";
					Invoke("clr_ai_errors", 5);
				}
			}
			else if (lvl == 2)
			{
				if (omni.my_coins >= 700)
				{
					ai_errors.text = null;
					omni.ai_coins = 700;
					mp_obj.SendMessage("set_ai", lvl);
					mp_obj.SendMessage("play_ai");
				}
				else
				{
					UnityEngine.Debug.Log("You Have Insufficient Coins For Challenge...");
					ai_errors.text = "You Have Insufficient Coins For Challenge...";
					Invoke("clr_ai_errors", 5);
				}
			}
			else if (lvl == 3)
			{
				
				if (omni.my_coins >= 1000)
				{
					ai_errors.text = null;
					omni.ai_coins = 1000;
					mp_obj.SendMessage("set_ai", lvl);
					mp_obj.SendMessage("play_ai");
				}
				else
				{
					UnityEngine.Debug.Log("You Have Insufficient Coins For Challenge...");
					ai_errors.text = "You Have Insufficient Coins For Challenge...";
					Invoke("clr_ai_errors", 5);
				}
			}
		}
	}
	
	/// <summary>
	/// Forwards the training request only when the manager is cached; the click sound plays either
	/// way.
	/// </summary>
	public virtual void  train()
	{
		asource.PlayOneShot(clik);
		if (mp_obj != null)
			mp_obj.SendMessage("train");
	}
	
	/// <summary>
	/// Used directly by buttons. others_btn sends the same message itself when a room was created.
	/// </summary>
	public virtual void  left_room()
	{
		asource.PlayOneShot(clik);
		if (mp_obj != null)
			mp_obj.SendMessage("left_room");
	}

	public virtual void  Main()
	{
    }

}
