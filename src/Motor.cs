using UnityEngine;

/// <summary>
/// Spins the player transform around z each frame unless stopped.
/// </summary>
public class Motor : MonoBehaviour
{
    [SerializeField]
    private Transform _player;
    [SerializeField]
    private float _speed;
    
    private bool _stop;

    public bool Stop { get => _stop; set => _stop = value; }

    public static Motor _motor;

    void Awake()
    {
        _motor = this;
    }


    void Update()
    {
        RotationMove();
    }

    private void RotationMove()
    {
        // Adds speed scaled by deltaTime, so the turn rate does not depend on frame rate.
        if(!Stop)
        _player.Rotate(0f, 0f, Time.deltaTime * _speed);
    }
}
