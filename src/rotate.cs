using UnityEngine;

public class rotate : MonoBehaviour {
    public Transform a;
    public Transform b;
    public float ti;

    // Use this for initialization
    void Start()
    {
        // Start overwrites any a, b and ti assigned in the Inspector.
        a = gameObject.transform;
        b = gameObject.transform;
        ti = Time.deltaTime;
        transform.position = Vector3.Lerp(a.position, b.position, ti);
    }
}
