using UnityEngine;

/// <summary>
/// Spins the wheel about its local X axis every frame.
/// </summary>
public class Wheel_Rotation : MonoBehaviour {
    public float speed;
    // Use this for initialization
    void Start () {
        // Start replaces any speed set in the Inspector with 20.
        speed = 20;

    }

    // Update is called once per frame
    void Update () {
        // Turns 20 degrees per frame, not per second, since deltaTime is not used.
        transform.Rotate(Vector3.right * speed);
    }
}
