/*
 * Mirrors the error and info TextMesh messages into UI Text objects. Each frame, once guiobjs has
 * more than five children, each message's UI object is shown with its text while its mesh renders,
 * and hidden with its text cleared otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable()]
public class gp_styling : MonoBehaviour 
{
	public MeshRenderer error_rend;
	public TextMesh error_txt;
	public MeshRenderer info_rend;
	public TextMesh info_txt;
	public GameObject c_error_obj;
	public Text c_error_txt;
	public GameObject c_info_obj;
	public Text c_info_txt;
	public GameObject guiobjs;

	public virtual void Update () 
	{
		if (guiobjs.transform.childCount > 5)
			{
				if (error_rend.enabled)
				{
					c_error_txt.text = error_txt.text;
					c_error_obj.SetActive(true);
				}
				else
				{
					c_error_txt.text = null;
					c_error_obj.SetActive(false);
				}
				
				if (info_rend.enabled)
				{
					c_info_txt.text = info_txt.text;
					c_info_obj.SetActive(true);
				}
				else
				{
					c_info_txt.text = null;
					c_info_obj.SetActive(false);
				}
			}
	}
}
