using UnityEngine;

/// <summary>
/// Marks the goal of a challenge, which the challenge arrow points at.
/// </summary>
public class Completing_Challenge : MonoBehaviour {
}
