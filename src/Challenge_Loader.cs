/*
 * Reads the saved "Challenge" value once at start and activates the matching object. The value 10
 * activates freemodes[0] and 20 activates freemodes[1], while 1 through 5 activate Challenges[0]
 * through Challenges[4]. Any other value activates nothing.
 */
using UnityEngine;

public class Challenge_Loader : MonoBehaviour {
    public GameObject[] Challenges;
    public GameObject [] freemodes;
    // Use this for initialization
    void Start () {
        if(PlayerPrefs.GetInt("Challenge") == 10)
        {
            freemodes[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Challenge") == 20)
        {
            freemodes[1].SetActive(true);
        }
        // Challenge n maps to index n-1, so value 5 needs Challenges to hold at least five
        // entries.
        if (PlayerPrefs.GetInt("Challenge") == 1)
        {
            Challenges[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Challenge") == 2)
        {
            Challenges[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Challenge") == 3)
        {
            Challenges[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Challenge") == 4)
        {
            Challenges[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Challenge") == 5)
        {
            Challenges[4].SetActive(true);
        }
        }
	
	// Update is called once per frame
	void Update () {
		
	}
}
