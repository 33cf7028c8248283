/*
 * Per-ball component holding a single public flag, ballIsOut, and no behaviour.
 */
using UnityEngine;

public class BallController : MonoBehaviour {

	public bool ballIsOut;
}
