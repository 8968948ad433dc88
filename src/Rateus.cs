/*
 * Shows the rating panel at scene start only when lock4 equals 4 and the player hasn't rated yet;
 * both button handlers hide it.
 */
using UnityEngine;

public class Rateus : MonoBehaviour
{
    public GameObject Rateuspanel;
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.GetInt("lock4") == 4 && PlayerPrefs.GetInt("Rateus") != 1)
        {
            Rateuspanel.SetActive(true);
        }
        else
        {
            Rateuspanel.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    public void RateUs()
    {
Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
        // Saving 1 under Rateus stops Start from showing the panel in later sessions.
        PlayerPrefs.SetInt("Rateus", 1);
        Rateuspanel.SetActive(false);
    }
    public void NO()
    {
        Rateuspanel.SetActive(false);
    }
}
