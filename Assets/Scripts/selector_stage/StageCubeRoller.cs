/*
 * Spins the object about Y once every RotateTime seconds, keeping its X and Z angles; with
 * RotateTime 1, after 0.25 seconds it has turned 90 degrees.
 */
using UnityEngine;

public class StageCubeRoller : MonoBehaviour {

	private float Timer;
	public float RotateTime = 1.0f;

	void Update () {
		Timer += Time.deltaTime;
		float progress = Timer / RotateTime;
		float value = 360.0f * progress;
		base.transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x,value,base.transform.rotation.eulerAngles.z);
		if(Timer > RotateTime){
			Timer = 0.0f;
		}
	}
}
