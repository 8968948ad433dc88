/*
 * Runs a level-crossing scene when a collider tagged "Car1" enters this trigger: on the first
 * entry and every sixth after it, the coroutine makes the player's Rigidbody kinematic, enables
 * and shows the train, closes the barrier, and turns on the barrier camera and sound. After 13
 * seconds it undoes these steps and parks the train.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Crossing_roads : MonoBehaviour {

    public GameObject Crossing_barrier;
    public GameObject Train;
    public GameObject barrier_camera;
    public AudioSource Sounds;
    public GameObject Car;
    public Transform trainpos;
    public int again;


	// Use this for initialization
	void Start ()
    {
        Train.GetComponent<movetowards>().enabled = false;
        Crossing_barrier.GetComponent<Animator>().Play("Idle");
        barrier_camera.SetActive(false);

        // Starting at 6 makes the first entry pass the modulo check.
        again = 6;
        Car = GameObject.FindGameObjectWithTag("Player"); 
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car1")
        {
            // The check runs before the increment below, so entries 1, 7, 13 and so on start the
            // sequence.
            if (again % 6 == 0)
            {
                
                StartCoroutine(Train_Passing());
            }
        }
        if (other.tag == "Car1")
        {
            again++;
        }
    }

    IEnumerator Train_Passing()
    {
        Car.GetComponent<Rigidbody>().isKinematic = true;


            Train.GetComponent<movetowards>().enabled = true;
            Train.SetActive(true);
            Crossing_barrier.GetComponent<Animator>().Play("Close");
            barrier_camera.SetActive(true);
            Sounds.Play();


            yield return new WaitForSeconds(13);

            Crossing_barrier.GetComponent<Animator>().Play("Open");
            barrier_camera.SetActive(false);
            Car.GetComponent<Rigidbody>().isKinematic = false;
            Train.GetComponent<movetowards>().enabled = false;
            // Moving the train back to its fixed start before hiding it lets the next run begin
            // from there.
            Train.transform.position = new Vector3(-107.0f, 0.1f, -91.74f);
            Train.SetActive(false);

    }


}
