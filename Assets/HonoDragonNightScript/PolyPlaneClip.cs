/*
 * Holds the front and back faces that callers retexture together.
 */
using UnityEngine;

public class PolyPlaneClip : MonoBehaviour {
	
	// Setting Parameter.
	public GameObject Front;
	public GameObject Back;
	
}
