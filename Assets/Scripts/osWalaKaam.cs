using UnityEngine;

/// <summary>
/// Tags this device on OneSignal with the player's Facebook id while logged in.
/// </summary>
public class osWalaKaam : MonoBehaviour
{
	public void AssignTagOS()
	{
		OneSignal.SendTag("fb_id", omni.my_fbid);
	}

	public void UnAssignTagOS()
	{
		OneSignal.DeleteTag("fb_id");
	}
}
