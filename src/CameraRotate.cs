using UnityEngine;

public class CameraRotate : MonoBehaviour {
    public Transform target;
    public float speed;
    // Use this for initialization
    void Start () {
        speed = 5;
    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(target);
        // Facing the target first and then sliding sideways at 5 units per second circles the
        // camera round it.
        transform.Translate(Vector3.right * Time.deltaTime * speed);
    }
}
