using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour {

    // Start is called before the first frame update
    void Start() {
        // Entry scene: goes straight to the menu on its first Start.
        SceneManager.LoadScene("Menu");
    }
}
