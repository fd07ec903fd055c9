/*
 * Empty component: its constructor, Start and Update all do nothing.
 */
using UnityEngine;


public class AdModRunner : MonoBehaviour {
	
	public AdModRunner(){
	}

	void Start () {
	}
	
	void Update () {
	
	}
}
