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
        // The third angle scales with Time.deltaTime, so the spin rate does not depend on frame
        // rate.
        _cloud.Rotate(_cloud.localRotation.x, _cloud.localRotation.y, Time.deltaTime * (_cloud.localRotation.z + _speed));
    }
}
