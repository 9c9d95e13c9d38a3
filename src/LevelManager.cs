using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public LevelManager()
    {

    }

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
