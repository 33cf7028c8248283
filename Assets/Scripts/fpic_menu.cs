/*
 * While omni.fb_login is set, copies omni.my_fbpic into Picture every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable()]
public class fpic_menu : MonoBehaviour 
{
	public UnityEngine.UI.Image Picture;

	public virtual void Start () 
	{
	
	}
	
	public virtual void Update () 
	{
		if (omni.fb_login) 
		{
			Picture.sprite = omni.my_fbpic;
		}
	}
}
