/*
 * A script component with no fields or methods, so frames call nothing on it.
 */
using UnityEngine;

public class Level_Loader : MonoBehaviour {
}
