/*
 * Entering a Point trigger advances the tutorial step counter by one and destroys that point so it
 * counts only once.
 */
using UnityEngine;

public class PlayerCollisionTutorial : MonoBehaviour {

    private GameManagerTutorial gameManagerTutorial;

    void Start() {
        gameManagerTutorial = FindObjectOfType<GameManagerTutorial>();
    }

    void OnTriggerEnter(Collider _colliderInfo) {
        if (_colliderInfo.tag == "Point") {
            gameManagerTutorial.playerIndexTutorial += 1;
            Destroy(_colliderInfo.gameObject);
        }
    }
}
