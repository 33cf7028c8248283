/*
 * Every 0.3 seconds, finds each ball not marked out that sphereInCube reports overlapping this
 * hidden box, and pushes it along the box's forward axis.
 */
using UnityEngine;

public class BallCheckers : MonoBehaviour {

	[SerializeField]private CueController cueController;

    void Awake() {
        GetComponent<Renderer>().enabled = false;
    }
    void Start() {

        InvokeRepeating("CheckBalls", 0f, 0.3f);

	}

    private void OnDestroy() {
        CancelInvoke("CheckBalls");
    }
    void CheckBalls() {
        if (!cueController)
            return;
        foreach (var ball in cueController.ballControllers) {
            if (!ball.ballIsOut && VectorOperator.sphereInCube(ball.transform.position, -cueController.ballRadius, this.transform)) {
                Rigidbody rigidbody = ball.GetComponent<Rigidbody>();
                // The shift is the ball radius, minus the ball's local z from getLocalPosition,
                // plus half the box's world-space depth; the 1.01 factor makes it slightly larger.
                rigidbody.position += 1.01f * (cueController.ballRadius - VectorOperator.getLocalPosition(transform, ball.transform.position).z + 0.5f * transform.lossyScale.z) * transform.forward;
            }
        }
    }
}
