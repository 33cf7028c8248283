/*
 * Turns menu requests into state changes. texture_setting puts one of the cloths on the shared
 * table material. add_coins and sub_coins change omni.my_coins with no floor or ceiling.
 * create_room, join_room and left_room call PhotonNetwork and record the outcome in omni's room
 * flags, and set_ai keeps the computer's level in a static. play_ai and train both load build
 * scene 1. create_room reads omni.croom_name and omni.croom_prize, and join_room reads
 * omni.temp_room_name, so these must be set first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Receives the menu's messages: the table cloth, coins, Photon tables and matches against the
/// computer.
/// </summary>
[System.Serializable()]
public class mp_manager : MonoBehaviour 
{
	public Material table_mat;
	public Texture2D[] cloths;
	// The computer's level for the match.
	public static int ai_level;

	public virtual void texture_setting (int cloth) 
	{
		// cloth must be a valid index into cloths: with the six cloths the menu scene gives, that
		// is 0 to 5.
		table_mat.mainTexture = cloths[cloth];
	}

	public virtual void add_coins (int amt) 
	{
		omni.my_coins += amt;
		Debug.Log("Coins: " + omni.my_coins);
	}

	public virtual void sub_coins (int amt) 
	{
		omni.my_coins -= amt;
		Debug.Log("Coins: " + omni.my_coins);
	}

	public virtual void create_room () 
	{
		RoomOptions options = new RoomOptions();
		options.CustomRoomProperties = new Hashtable();
		options.CustomRoomProperties["prize"] = omni.croom_prize;
		omni.pun_roomcreated = PhotonNetwork.CreateRoom(omni.croom_name, options);
		Debug.Log("Table " + omni.croom_name + (omni.pun_roomcreated ? " created" : " not created"));
	}

	public virtual void join_room () 
	{
		omni.pun_roomjoined = PhotonNetwork.JoinRoom(omni.temp_room_name);
		Debug.Log("Table " + omni.temp_room_name + (omni.pun_roomjoined ? " joined" : " not joined"));
	}

	public virtual void left_room () 
	{
		PhotonNetwork.LeaveRoom();
		omni.pun_roomcreated = false;
		omni.pun_roomjoined = false;
	}

	public virtual void set_ai (int lvl) 
	{
		ai_level = lvl;
	}

	public virtual void play_ai () 
	{
		SceneManager.LoadScene(1);
	}

	public virtual void train () 
	{
		SceneManager.LoadScene(1);
	}
}
