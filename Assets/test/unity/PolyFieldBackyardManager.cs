/*
 * Holds a horizontal scroll range taken from two pin objects and, each frame, tells every
 * ScrollObject's PolyFieldBackyardScroller to advance, so the scrollers move only when this
 * manager updates.
 */
using UnityEngine;

public class PolyFieldBackyardManager : MonoBehaviour {

	public GameObject ScrollStartPin;
	public GameObject ScrollEndPin;
	public GameObject[] ScrollObject; 

	private float StartX;
	private float EndX;

	private float BackPlaneZ;

	void Update () {
		for(int i = 0; i < ScrollObject.Length;i++){
			ScrollObject[i].GetComponent<PolyFieldBackyardScroller>().updateScroll();
		}
	}
	/// <summary>
	/// The pins are read once here; moving them later does not change the range.
	/// </summary>
	void Awake(){
		StartX = ScrollStartPin.transform.position.x;
		EndX = ScrollEndPin.transform.position.x;
		BackPlaneZ = ScrollStartPin.transform.position.z;
		}
	
	public float getBackPlaneZ(){
		return BackPlaneZ;
		}
	public float getStartX(){
		return StartX;
		}
	public float getEndX(){
		return EndX;
		}
	/// <summary>
	/// Positive when the start pin lies right of the end pin, which the leftward wrap in the
	/// scroller relies on.
	/// </summary>
	public float getDistance(){
		return StartX - EndX;
		}
}
