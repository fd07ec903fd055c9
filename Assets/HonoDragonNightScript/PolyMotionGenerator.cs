using UnityEngine;

public class PolyMotionGenerator : MonoBehaviour {
	// Setting Parameter.
	public GameObject MotionBase;
	private bool MotionEnd;
	private GameObject InstanceObject;
	
	// Create Motion.
	public void CreateMotion() {
		
		// Cleared on every new motion; only setMotionEnd sets it again, and destroying the object
		// does not.
		MotionEnd = false;
		
		// Create Instance.
		InstanceObject = (GameObject)Instantiate(this.MotionBase);
		
		// The instance becomes a sibling of this generator.
		InstanceObject.transform.parent = this.gameObject.transform.parent;
		
		// Active Motion.
		InstanceObject.SetActiveRecursively (true);
		
	}
	
	// Destory Motion.
	public void DestroyMotonObject() {
		Destroy(InstanceObject);
	}
	
	// Set Motion End.
	public void setMotionEnd(bool flag) {
		MotionEnd = flag;
	}
	
	// Get Motion End.
	public bool getMotionEnd() {
		return MotionEnd;
	}
}
