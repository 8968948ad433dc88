using UnityEngine;

public class Arrow_Look : MonoBehaviour {
    public Transform Target;
    parking des;
    // Use this for initialization
    void Start () {
        // Needs a parking object in the scene; with none, des is null and the next line throws.
        des = FindObjectOfType<parking>();
       Target = des.gameObject.transform;
    }
	
	// Update is called once per frame
	void Update () {
        // Re-aims every frame so the arrow follows the target if it moves.
        transform.LookAt(Target);
	}
}
