/*
 * Turns the player's physics contacts into game events: hitting a LaserBeam collider ends the
 * game, and entering a Point trigger adds one point and refreshes the score display.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    private GameScene gameSceneScript;

    void Start() {
        gameSceneScript = FindObjectOfType<GameScene>();
    }

    void OnCollisionEnter(Collision _collisionInfo) {
        if (_collisionInfo.collider.tag == "LaserBeam") {
            GameManager.Instance.EndGame();
        }
    }

    void OnTriggerEnter(Collider _colliderInfo) {
        if (_colliderInfo.tag == "Point") {
            GameManager.Instance.currentScore.point += 1 ;
            gameSceneScript.UpdatePointScore();
        }
    }
}
