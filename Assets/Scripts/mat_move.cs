/*
 * Scrolls the material's texture horizontally. Start resets the x offset to 0, and each frame then
 * advances it.
 */
using UnityEngine;

[System.Serializable()]
public class mat_move : MonoBehaviour 
{
	public Material ScrollMaterial = null;

	public virtual void Start () 
	{
		Vector2 offset = ScrollMaterial.mainTextureOffset;
		offset.x = 0;
		ScrollMaterial.mainTextureOffset = offset;
	}
	
	public virtual void Update () 
	{
		Vector2 offset = ScrollMaterial.mainTextureOffset;
		// Scaling by deltaTime keeps the speed at 4 units per second regardless of frame rate; at
		// 60 fps each frame adds about 0.067.
		offset.x += Time.deltaTime*4;
		ScrollMaterial.mainTextureOffset = offset;
	}
}
