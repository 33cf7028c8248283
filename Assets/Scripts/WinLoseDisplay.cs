/*
 * Each frame, once guiobjs has more than five children, shows you_lose while rite renders and
 * you_win while left renders.
 */
using UnityEngine;

[System.Serializable()]
public class WinLoseDisplay : MonoBehaviour 
{
	public MeshRenderer rite;
	public MeshRenderer left;
	public GameObject you_win;
	public GameObject you_lose;
	public GameObject guiobjs;
	
	public virtual void Update () 
	{
		// With six or fewer children, both result objects keep whatever state they last had.
		if (guiobjs.transform.childCount > 5)
		{
			if (rite.enabled)
			{
				you_lose.SetActive(true);
			}
			else
			{
				you_lose.SetActive(false);
			}
			
			if (left.enabled)
			{
				you_win.SetActive(true);
			}
			else
			{
				you_win.SetActive(false);
			}
		}
	}
}
