using UnityEngine;

/// <summary>
/// Holds the level's time and its UI panels: 0 is the gameplay panel, 2 the completion panel.
/// </summary>
public class UI_Manager : MonoBehaviour {
    public int Total_Time;
    public GameObject[] Panels;
}
