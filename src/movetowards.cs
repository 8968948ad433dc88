using UnityEngine;

public class movetowards : MonoBehaviour {
    public Transform target;
    public float speed;

	// Update is called once per frame
	void Update () {
        // Moves at speed units per second and stops on the target.
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
	}
}
