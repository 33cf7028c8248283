/*
 * Forwards a click on this object to the object named FBManager by sending it a ShareWithFriends
 * message.
 */
using UnityEngine;

[System.Serializable()]
public class FacebookShareButton : MonoBehaviour 
{
	private GameObject fbmgr;
	
	public virtual void Update () 
	{
		if (fbmgr == null)
		{
			// Retried each frame until found, so the button works even if FBManager appears later.
			fbmgr = GameObject.Find("FBManager");
		}
	}
	
	public virtual void OnMouseDown () 
	{
		if (fbmgr != null)
		{
			fbmgr.SendMessage("ShareWithFriends");
		}
	}
}
