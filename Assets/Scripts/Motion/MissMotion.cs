/*
 * Makes a clone rise PopupDistance linearly over PopupTime from its launch position, then destroy
 * itself. Awake hides the object, and setLaunch re-activates it, places it and starts the rise.
 */
using UnityEngine;

public class MissMotion : MonoBehaviour {

	//ミス演出用

	private float PopupDistance;
	private float PopupTime;
	

	//参照変数
	private Vector3 RecPosition;

	//制御変数
	private float Timer;
	private bool Launch;
	
	
	public void setLaunch(Vector3 getPosition , float getDistance, float getTime){
		this.Timer = 0;
		this.Launch = true;
		
		this.RecPosition = getPosition;
		this.PopupDistance = getDistance;
		this.PopupTime = getTime;
		
		
		// Re-activation is required because Awake deactivated the object, and an inactive object
		// gets no Update.
		this.gameObject.SetActiveRecursively (true);
		this.gameObject.transform.position = getPosition;
		
		
		
	}
	
	// Use this for initialization
	void Awake () {
		gameObject.SetActiveRecursively (false);
		this.Launch = false;
		
	}
	
	// Update is called once per frame
	void Update () {	
		
		if (Launch) {
			Timer += Time.deltaTime;
			// per runs from 0 to 1, so halfway through PopupTime the clone is at half
			// PopupDistance. The Destroy in the else branch is what MissGenerator.getMotionEnd
			// waits for.
			if(Timer < PopupTime){
				float per = Timer/PopupTime;
				
				float setX  = this.RecPosition.x;
				float setY  = this.RecPosition.y + PopupDistance*per;
				float setZ  = this.RecPosition.z;
				gameObject.transform.position = new Vector3(setX,setY,setZ);
				
				
			}else{
				Destroy(gameObject);
			}
			
		}
		
	}

}
