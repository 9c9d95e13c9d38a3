/*
 * Produces the endless stream of laser beam parents travelling toward negative z. Start places six
 * populated parents spaced along z and prepares one more, not yet populated, at z 190; once the
 * most recently populated parent has travelled down to z 155, the prepared one is populated and
 * another is prepared. Every nbDoorForIncreaseSpeed activations the shared speed rises and is
 * pushed to all moving beams.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    GameObject laserBeamGO;
    GameObject lastSpawnedLaserBeam;
    GameObject nextLaserBeam;
    int positionToSpawn = 50;

    int previousRandomIndexPosition;
    int previousRandomIdDoor;
    int nbDoorSpawned;
    int nbIncreaseSpeed;
    public bool isDash;

    void Start()
    {
        positionToSpawn = GameManager.Instance.positionToSpawn;
        SpawnFirstLaserBeams();
    }

    void FixedUpdate()
    {
        if(lastSpawnedLaserBeam != null)
        {
            if (lastSpawnedLaserBeam.GetComponent<Transform>().position.z <= 155)
            {
                ActiveNextLaserBeam();
            }
        }
    }

    void SpawnFirstLaserBeams()
    {
        List<GameObject> listLaserBeamGO = new List<GameObject>();
        for (int i = 0; i < 6 ; i++) // 6 carré
        {
            laserBeamGO = Instantiate(GameManager.Instance.laserBeamParent, new Vector3(0,0, positionToSpawn), Quaternion.identity);
            listLaserBeamGO.Add(laserBeamGO);

            // With positionToSpawn 50 and spacing 35, the six parents land at z 50, 85, 120, 155,
            // 190 and 225.
            positionToSpawn += GameManager.Instance.espaceBetweenLaserBeamSpawn; // plus l'espace entre chq carré diminue plus il sera facile c'est pour le moment le plus optimale je ne peux pas le faire apparaitre plus souvent
            nbDoorSpawned++;
        }

        lastSpawnedLaserBeam = laserBeamGO;

        // Each parent is generated and then populated before the next is generated, because
        // generating rewrites the material of the shared filler prefab that populating copies.
        foreach(GameObject _gameObject in listLaserBeamGO)
        {
            GenerateRandomLaserBeam(_gameObject);
            ActivateLaserBeams(_gameObject);
        }

        GenerateNextLaserBeam();
    }

    void GenerateRandomLaserBeam(GameObject _laserbeamGo)
    {
        int _index = previousRandomIndexPosition;
        int _idDoor = previousRandomIdDoor;

        //verifier si cest le meme quavant
        while (_index == previousRandomIndexPosition)
        {
            // Both loops redraw until the value differs from the previous one; positions range 0
            // to 2 and door ids 1 to 4, and since both start at 0, the first position drawn is 1
            // or 2.
            _index = UnityEngine.Random.Range(0, 3);
        }

        while(_idDoor == previousRandomIdDoor)
        {
            _idDoor = UnityEngine.Random.Range(1, 5);
        }

        previousRandomIndexPosition = _index;
        previousRandomIdDoor = _idDoor;

        Material _material = GameManager.Instance.laserBeamsGO[_idDoor].GetComponentInChildren<Renderer>().sharedMaterial;
        // Filler prefab 0 takes the chosen door's material, so the other slots match the door
        // until the next generation.
        GameManager.Instance.laserBeamsGO[0].GetComponent<Renderer>().material = _material;
        _laserbeamGo.GetComponent<LaserBeamManager>().laserBeams[_index] = GameManager.Instance.laserBeamsGO[_idDoor];

        for (int i = 0; i < 3; i++)
        {
            if (_index != i)
            {
                _laserbeamGo.GetComponent<LaserBeamManager>().laserBeams[i] = GameManager.Instance.laserBeamsGO[0];
            }
        }
    }

    void ActivateLaserBeams(GameObject _laserbeamGo)
    {
        _laserbeamGo.GetComponent<LaserBeamManager>().InstantiateLaserBeam();
        _laserbeamGo.GetComponent<LaserBeamManager>().ActivateLaserBeam();
    }

    void GenerateNextLaserBeam()
    {
        nextLaserBeam = Instantiate(GameManager.Instance.laserBeamParent, new Vector3(0, 0, 190), Quaternion.identity);
        GenerateRandomLaserBeam(nextLaserBeam);
    }

    //quand le dernier apparait les autres sactivrent
    void ActiveNextLaserBeam()
    {
        // Populating before GenerateNextLaserBeam keeps this parent's filler material from being
        // overwritten by the next draw.
        ActivateLaserBeams(nextLaserBeam);
        lastSpawnedLaserBeam = nextLaserBeam; // le dernier qui spawn devient la derniere porte a avoir spawn
        GenerateNextLaserBeam();
        nbDoorSpawned++;

        // nbDoorSpawned is already 6 after Start, so with 10 doors per step the first increase
        // comes on the fourth activation.
        if(nbDoorSpawned % GameManager.Instance.nbDoorForIncreaseSpeed == 0)
        {
            nbIncreaseSpeed++;
            UpdateLaserBeamSpeed();
        }
    }

    public void UpdateLaserBeamSpeed()
    {
        float _dashSpeed = 0f;

        if (isDash)
        {
            _dashSpeed = GameManager.Instance.dashSpeed;
        }

        // Speed is default × increase^steps plus the dash bonus: 0.3 × 1.1² = 0.363 after two
        // steps, or 0.863 while dashing with a dash speed of 0.5.
        GameManager.Instance.currentLaserBeamSpeed = GameManager.Instance.defaultLaserBeamSpeed * (float)Math.Pow(GameManager.Instance.increaseLaserBeamSpeed, nbIncreaseSpeed) + _dashSpeed;
        Debug.Log(GameManager.Instance.currentLaserBeamSpeed);
        LaserBeamMovement[] LaserBeamsList = FindObjectsOfType<LaserBeamMovement>();
        foreach(LaserBeamMovement _laserBeamGo in LaserBeamsList)
        {
            _laserBeamGo.forwardForce =  GameManager.Instance.currentLaserBeamSpeed;
        }
    }
}
