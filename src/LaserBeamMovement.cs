/*
 * Moves its object along local negative z by forwardForce each fixed step, destroying it at world
 * z -10 or below; others change speed through forwardForce.
 */
using UnityEngine;

public class LaserBeamMovement : MonoBehaviour
{
    Transform laserBeamsTransform;
    public float forwardForce;

    void Start()
    {
        laserBeamsTransform = GetComponent<Transform>();
        forwardForce = GameManager.Instance.currentLaserBeamSpeed;
    }

    void FixedUpdate()
    {
        laserBeamsTransform.Translate(0, 0, -forwardForce);

        if(laserBeamsTransform.position.z <= -10)
        {
            Destroy(gameObject);
        }
    }
}
