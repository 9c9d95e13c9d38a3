/*
 * Sits on a laser beam parent and turns its slot prefabs, chosen by LevelGenerator, into child
 * objects placed at GameManager's object positions, then starts the parent moving.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaserBeamManager : MonoBehaviour
{
    public List<GameObject> laserBeams;

    public void InstantiateLaserBeam()
    {
        // Slot i is placed at objectPositions[i], so that list needs at least as many entries as
        // laserBeams.
        for(int i = 0; i < laserBeams.Count; i++)
        {
            if (laserBeams[i] != null)
            {
                GameObject _laserBeamGO = Instantiate(laserBeams[i], GameManager.Instance.objectPositions[i].position, laserBeams[i].transform.rotation);
                _laserBeamGO.transform.SetParent(gameObject.GetComponent<Transform>());
                _laserBeamGO.transform.localPosition = new Vector3(_laserBeamGO.transform.position.x, 0,0); // usefull for all laserbeam to be in the same sizefor localposition 
            }
        }
    }

    public void ActivateLaserBeam()
    {
        foreach(GameObject _gameObject in laserBeams)
        {
            if(_gameObject != null)
            {
                _gameObject.SetActive(true);
            }
        }

        // Enabling movement here is what sets the whole parent travelling along negative z.
        gameObject.GetComponent<LaserBeamMovement>().enabled = true;
    }
}
