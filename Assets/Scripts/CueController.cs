/*
 * Holds the table's ball components and their shared radius, with no behaviour.
 */
using UnityEngine;

public class CueController : MonoBehaviour {

	public BallController[] ballControllers;
	public float ballRadius;
}
