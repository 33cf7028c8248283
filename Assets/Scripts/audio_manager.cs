/*
 * Each frame, sets global audio volume from the saved amgr preference: 1 mutes, and any other
 * value or no saved value plays at full volume.
 */
using UnityEngine;

[System.Serializable()]
public class audio_manager : MonoBehaviour 
{
	private AudioListener listener;

	public virtual void Start () 
	{
		listener = GetComponent<AudioListener>();
	}
	
	public virtual void Update () 
	{
		if (PlayerPrefs.GetInt("amgr",0) == 1)
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
	}
}
