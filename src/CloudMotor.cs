/*
 * Spins _cloud around its Z axis each frame at _speed degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloudMotor : MonoBehaviour
{
    [SerializeField] private Transform _cloud;
    [SerializeField] private float _speed;

  
    void Update()
    {
        RotationMove();
    }

    private void RotationMove()
    {
        // Multiplying by Time.deltaTime keeps the rotation rate the same whatever the frame rate.
        _cloud.Rotate(0f, 0f, Time.deltaTime * _speed);
    }
}
