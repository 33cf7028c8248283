/*
 * Pulses the object's scale with iTween every 1.5 seconds, starting 0.5 seconds after Start.
 */
using UnityEngine;

[System.Serializable()]
public class ball_rotate : MonoBehaviour 
{
	public virtual void Update () 
	{
	
	}
	
	public virtual void Start () 
	{
		InvokeRepeating("punch",0.5f,1.5f);
	}
	
	public virtual void punch () 
	{
		iTween.PunchScale(gameObject,new Vector3(1.5f,1.5f,1.5f),1);
	}
}
