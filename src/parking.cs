/*
 * Detects a "Car1" car entering this trigger, stops it, hides this object and adds 7 to the UI
 * manager's Total_Time. It then runs a coroutine that lets the tagged rotating camera orbit for 7
 * seconds. After that wait, scenes 11 and 8 jump straight to scenes 12 and 9. Any other scene
 * shows an ad once, shows Panels[2], stores an unlock key and nearly stops time. The lvl and
 * adbool flags, set true in Start, keep these steps from repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class parking : MonoBehaviour
{
    UI_Manager uimanager;
    Level_Loader lvl_Loader;
    /// <summary>
    /// Stays true until the completion branch has run once, and gates both the scene jumps and the
    /// unlock writes.
    /// </summary>
    public bool lvl;
    public bool adbool;
    public GameObject rotatingCamera;
    /// <summary>
    /// Set after the wait and cleared when a scene jump is queued, so the completion branch is
    /// skipped for that scene.
    /// </summary>
    public bool com;
    Ad_Manager admanager;
    void Awake()
    {
        // Looked up in Awake so that Start can disable its CameraRotate; if no object has this tag
        // it stays null and Start throws.
        rotatingCamera = GameObject.FindGameObjectWithTag("RCamera");

    }
    void Start()
    {
        adbool = true;
        uimanager = FindObjectOfType<UI_Manager>();
        lvl_Loader = FindObjectOfType<Level_Loader>();
        admanager = FindObjectOfType<Ad_Manager>();
        rotatingCamera.GetComponent<CameraRotate>().enabled = false;
        lvl = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
    // is colide
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car1")
        {
            uimanager.Total_Time = uimanager.Total_Time + 7;
            // Color.clear has zero alpha, so the object only vanishes if its material's shader
            // uses alpha.
            gameObject.GetComponent<Renderer>().material.color = Color.clear;
            print("time" + uimanager.Total_Time);
            // The car's parent rigidbody is made kinematic below so physics stops moving it while
            // the camera orbits.
            StartCoroutine(Crotate());
            // for Car stop Car 
            other.GetComponentInParent<Rigidbody>().isKinematic = true;
        }
    }
    // completed Screen Show
    IEnumerator Crotate()
    {
        rotatingCamera.GetComponent<CameraRotate>().enabled = true;
        uimanager.Panels[0].SetActive(false);
        yield return new WaitForSeconds(7f);
        //completed Screen show
        com = true;
        // On build index 11 with lvl true, scene 12 loads and com becomes false.
        if (Application.loadedLevel == 11 && lvl)
        {
            Application.LoadLevel(12);
            com = false;
        }
        // This if stands apart from the one above, so the else-if pairs only with it; clearing com
        // keeps scene 11 out of that branch.
        if (Application.loadedLevel == 8 && lvl)
        {
            Application.LoadLevel(9);
            com = false;
        }
        else if (com)
        {
            // ads show on complete
            if (adbool && PlayerPrefs.GetInt("Ads") != 1)
            {
                admanager.Unity_Ad();
                adbool = false;
            }
            else if (adbool && PlayerPrefs.GetInt("Ads") != 1)
            {
                admanager.HeyZap_Ad();
                adbool = false;
            }
            else if (adbool && PlayerPrefs.GetInt("Ads") != 1)
            {
                admanager.Startapp_Ad();
                adbool = false;
            }
            admanager.Native_Large_Complete(true);
            admanager.remove_Small_Native();
            uimanager.Panels[0].SetActive(false);
            uimanager.Panels[2].SetActive(true);
            if (lvl)
            {
                // Each index stores the next level's lock key; for example, index 3 writes lock4 =
                // 4.
                if (Application.loadedLevel == 1)
                {
                    PlayerPrefs.SetInt("lock2", 2);
                }
                if (Application.loadedLevel == 2)
                {
                    PlayerPrefs.SetInt("lock3", 3);
                }
                if (Application.loadedLevel == 3)
                {
                    PlayerPrefs.SetInt("lock4", 4);
                }
                if (Application.loadedLevel == 4)
                {
                    PlayerPrefs.SetInt("lock5", 5);
                }
                if (Application.loadedLevel == 5)
                {
                    PlayerPrefs.SetInt("lock6", 6);
                }
                if (Application.loadedLevel == 6)
                {
                    PlayerPrefs.SetInt("lock7", 7);
                }
                if (Application.loadedLevel == 7)
                {
                    PlayerPrefs.SetInt("lock8", 8);
                }
                if (Application.loadedLevel == 9)
                {
                    PlayerPrefs.SetInt("lock9", 9);
                }
                if (Application.loadedLevel == 10)
                {
                    PlayerPrefs.SetInt("lock10", 10);
                }
                if (Application.loadedLevel == 12)
                {
                    PlayerPrefs.SetInt("lock11", 11);
                }

                lvl = false;
                // WaitForSeconds uses scaled time, so at 0.001 a later 7-second wait would last
                // about 7000 real seconds.
                Time.timeScale = .001f;

            }
        }

    }
}
