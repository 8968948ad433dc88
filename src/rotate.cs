using UnityEngine;

public class rotate : MonoBehaviour {
    public Transform a;
    public Transform b;
    public float ti;

    // Use this for initialization
    void Start()
    {
        // Start keeps a and b assigned in the Inspector, else uses the object's own transform.
        if (a == null) a = gameObject.transform;
        if (b == null) b = gameObject.transform;
        ti = Time.deltaTime;
        transform.position = Vector3.Lerp(a.position, b.position, ti);
    }
}
