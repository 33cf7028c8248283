/*
 * Deactivates this object once omni.nass_gya is true, which also stops further Update calls.
 */
using UnityEngine;

[System.Serializable()]
public class pagain : MonoBehaviour 
{
	public virtual void Start () 
	{
	
	}
	
	public virtual void Update () 
	{
		if (omni.nass_gya) gameObject.SetActive(false);
	}
}
