using UnityEngine;

public class Arrow_Look_Challenge : MonoBehaviour {
    public Transform Target;
    Completing_Challenge des;
    // Use this for initialization
    void Start () {
        // Needs a Completing_Challenge in the scene; with none, the next line throws.
        des = FindObjectOfType<Completing_Challenge>();
       Target = des.gameObject.transform;
    }
	
	// Update is called once per frame
	void Update () {
        // Re-aims every frame so the arrow keeps pointing at the goal.
        transform.LookAt(Target);
	}
}
