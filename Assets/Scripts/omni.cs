/*
 * Static fields on a plain class with no instance, so each value lasts the whole run and survives
 * scene loads. Strings and the sprite start as null, numbers as 0 and flags as false, while the
 * two lists start empty. Room prizes are held as strings, and create_room copies croom_prize into
 * the Photon room's properties unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared state across scripts and scenes.
/// </summary>
public class omni
{
	public static string my_fbid;
	public static string my_fb_name;
	public static string my_name;
	public static string other_fbid;
	public static string croom_name;
	public static string croom_prize;
	public static string temp_room_name;
	public static string temp_room_prize;
	public static int my_coins;
	public static int ai_coins;
	public static Sprite my_fbpic;
	public static bool fb_login;
	public static bool pun_roomjoined;
	public static bool pun_roomcreated;
	public static bool pns_go;
	public static bool isgo;
	public static bool nass_gya;
	public static bool izat;
	public static List<string> numb = new List<string>();
	public static List<string> naam = new List<string>();
}
