/*
 * Plays a one-shot drop, bounce and landing on its own object, then reports the end to a
 * PolyMotionGenerator. Awake records the start position and deactivates the object, so the timer
 * only runs once something reactivates it. Update picks a phase from the elapsed time. First comes
 * a linear drop to GroundY over DropTime, then a rise of BoundDistance over half of BoundTime with
 * a Z tilt, then an equal fall. After that the object snaps upright onto the ground.
 */
using UnityEngine;

public class PolyMotionFallAndBound : MonoBehaviour {
	
	// Post Set Paramater.
	public bool EndToDestroy;
	public GameObject Manager;
	
	// Public Parameter.
	public float GroundY;
	public float BoundDistance;
	public float DropTime;
	public float BoundTime;
	public float BoundRotate;
	
	// Calculate Parameter.
	private float Timer;
	private Vector3 RecPosition;
	private bool RotateChanger;
	private bool MotionEnd;
	private bool Launch;
	
	// Use Method By Awake.
	void Awake () {
		this.Launch=true;
		this.RecPosition = gameObject.transform.position;
		gameObject.SetActiveRecursively(false);
	}
	
	// Use Method By Update.
	void Update () {
		if (Launch) {
			Timer += Time.deltaTime;
			
			bool WhileDrop = false;
			bool WhileBoundUp = false;
			bool WhileBoundDown = false;
			
			// Example: DropTime 0.5 and BoundTime 0.4 give a drop until 0.5, a rise until 0.7 and
			// a fall until 0.9, then the end branch; a long frame may skip straight to it.
			if (Timer < DropTime) {
				WhileDrop = true;
			} else if (Timer < DropTime + BoundTime/2) {
				WhileBoundUp = true;
			} else if (Timer < DropTime + BoundTime) {
				WhileBoundDown = true;
			}
			
			
			if (WhileDrop) {
				
				updateByFall();
				
			} else if (WhileBoundUp) {
				
				updateByBoundUp();
				
			} else if (WhileBoundDown) {
				
				updateByBoundDown();
				
			} else {
				this.Launch = false;
				Manager.GetComponent<PolyMotionGenerator>().setMotionEnd(true);
				
				// Ground Position.
				float posX = gameObject.transform.position.x;
				float posZ = gameObject.transform.position.z;
				float posY = this.GroundY;
				gameObject.transform.position = new Vector3(posX, posY, posZ);
				// Clears the tilt applied at the start of the bounce.
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
			}
		}
	}
	
	// Update By Fall.
	private void updateByFall() {
		float percent = Timer / DropTime;
		float workLength = this.RecPosition.y - this.GroundY;
		float posX = gameObject.transform.position.x;
		float posZ = gameObject.transform.position.z;
		// Going from recorded Y 10 to ground 0, percent 0.5 gives posY 5; X and Z stay where they
		// are.
		float posY = RecPosition.y - workLength * percent;
		gameObject.transform.position = new Vector3(posX, posY, posZ);
	}
	
	// Update By Bound Up.
	private void updateByBoundUp() {
		
		// Rotate Change.
		if (!this.RotateChanger) {
			// The flag keeps the tilt from being reapplied on every bounce-up frame.
			this.RotateChanger = true;
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,this.BoundRotate));
		}
		
		float percent 		 = (Timer-this.DropTime)/(this.BoundTime/2);
		float UpDistance     = this.BoundDistance*percent;
		
		float posX = gameObject.transform.position.x;
		float posZ = gameObject.transform.position.z;
		float posY = GroundY+UpDistance;
		gameObject.transform.position = new Vector3(posX, posY, posZ);
	}
	
	// Update By Bound Down.
	private void updateByBoundDown() {
		float percent 		 = (Timer-this.DropTime-(this.BoundTime/2))/(this.BoundTime/2);
		float DownDistance   = this.BoundDistance*percent;
		
		float posX = gameObject.transform.position.x;
		float posZ = gameObject.transform.position.z;
		float posY = GroundY + BoundDistance - DownDistance;
		gameObject.transform.position = new Vector3(posX, posY, posZ);
	}
}
