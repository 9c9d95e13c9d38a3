/*
 * Recomputes the tutorial's laser beam speed with the same formula as LevelGenerator and writes it
 * to every moving beam; nbIncreaseSpeed is never raised here, so the base speed applies, plus the
 * dash bonus when isDash is set.
 */
using System;
using UnityEngine;

public class LevelGeneratorTutorial : MonoBehaviour
{
    int nbIncreaseSpeed;
    public bool isDash;

    public void UpdateLaserBeamSpeed()
    {
        float _dashSpeed = 0f;

        if (isDash)
        {
            _dashSpeed = GameManager.Instance.dashSpeed;
        }

        GameManager.Instance.currentLaserBeamSpeed = GameManager.Instance.defaultLaserBeamSpeed * (float)Math.Pow(GameManager.Instance.increaseLaserBeamSpeed, nbIncreaseSpeed) + _dashSpeed;
        LaserBeamMovement[] LaserBeamsList = FindObjectsOfType<LaserBeamMovement>();
        foreach (LaserBeamMovement _laserBeamGo in LaserBeamsList)
        {
            _laserBeamGo.forwardForce = GameManager.Instance.currentLaserBeamSpeed;
        }
    }
}
