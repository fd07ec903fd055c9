/*
 * Drives the field camera between three preset views (field, encounter, skill), each a rotation
 * and an orthographic size. Start records the camera's placed pose and jumps to a fixed
 * perspective pose. Update then eases back over InitMoveTime before switching to orthographic and
 * applying the field preset. setLaunch stores the current rotation and size as the start, loads
 * the new state's target and keeps a direction per axis. Update then interpolates over MoveTime
 * and finally snaps to the exact preset. One Timer serves both kinds of move and is reset to 0
 * after each.
 */
using UnityEngine;

public class PolyFieldCameraController : MonoBehaviour {
	
	// CameraMagager.
	private GameObject mCam;
	
	// Camera State ( 0 : FieldMain / 1 : Encount / 2 : Skill ) .
	private int CameraState;
	
	// Move Parameter.
	public float MoveTime = 0.5f;
	private float Timer;
	private bool  isMove;
	private Vector3 TargetRot;
	private float TargetCamSize;
	private bool  VectCamSize;
	private Vector3 BaseRot;
	private float   BaseCamSize;
	
	// Init Parameter.
	private bool isInitMove;
	private Vector3 InitRecPosition;
	private Vector3 InitRecRotation;
	private Vector3 InitCameraPosition = new Vector3(0f,104.3f,0f);
	private Vector3 InitCameraRotation = new Vector3(30.0f,0f,0f);
	private float  InitMoveTime = 1.2f;
	
	// Target Parameter.
	private float   CameraSizeByDefault = 56.7f;
	private float   CameraSizeByEncount = 48.2f;
	private float   CameraSizeBySkill   = 48.53f;
	private Vector3 RotationByDefault = new Vector3(4.61f , 0f    , 0f     );
	private Vector3 RotationByEncount = new Vector3(5.7f  , 7.63f , 1.136f );
	private Vector3 RotationBySkill   = new Vector3(4.4f  , -7.4f , 0f     );
	private bool[] VectRot = new bool[3];
	
	// Use Method By Start.
	void Start () {
		
		// Get SSC Camera.
		mCam = this.GetComponent<PolyFieldViewManager>().PolyFieldCamera;
		
		// Init State.
		CameraState = 0;
		isInitMove  = true;
		
		// The pose placed in the scene becomes the destination of the opening move.
		InitRecPosition = mCam.transform.position;
		InitRecRotation = mCam.transform.rotation.eulerAngles;
		
		mCam.transform.position = InitCameraPosition;
		mCam.transform.rotation = Quaternion.Euler(InitCameraRotation);
		// The camera stays perspective during the opening move; orthographic is turned on at its
		// end, so the preset sizes only matter from then.
		mCam.camera.orthographic = false;
		
	}
	
	// State Launch.Need:1(Encount)/0(MainField)/2(SkillUse)
	public void setLaunch(int getTarget) {
		// Asking for the current state does nothing: no move starts and isMove keeps its value.
		if (CameraState != getTarget) {
			isMove = true;
			
			// Get BaseRotation.
			BaseRot = mCam.transform.rotation.eulerAngles;
			
			// eulerAngles returns 0 to 360; shifting values above 180 lets -7.4 (read back as
			// 352.6) interpolate through 0 instead of across the full circle.
			if (BaseRot.x > 180) { BaseRot.x -= 360; }
			if (BaseRot.y > 180) { BaseRot.y -= 360; }
			if (BaseRot.z > 180) { BaseRot.z -= 360; }
			
			BaseCamSize = mCam.camera.orthographicSize;
			
			// Create Destination.
			CameraState = getTarget;
			setCameraTargetByState();
			
			if (TargetRot.x > 180) { TargetRot.x -= 360; }
			if (TargetRot.y > 180) { TargetRot.y -= 360; }
			if (TargetRot.z > 180) { TargetRot.z -= 360; }
			
			VectRot[0] = false;
			VectRot[1] = false;
			VectRot[2] = false;
			VectCamSize = false;
			
			// Each flag records whether the target is at or above the start, because getDistance
			// returns only a magnitude and Update needs the sign.
			if (TargetRot.x >= BaseRot.x) { VectRot[0] = true; }
			if (TargetRot.y >= BaseRot.y) { VectRot[1] = true; }
			if (TargetRot.z >= BaseRot.z) { VectRot[2] = true; }
			if (TargetCamSize >= BaseCamSize) { VectCamSize = true; }
			
			// Re-applies the start pose with the normalized angles, which Quaternion.Euler treats
			// as the same orientation.
			mCam.camera.orthographicSize = BaseCamSize;
			mCam.transform.rotation = Quaternion.Euler(BaseRot);
		}
	}
	
	// Get Move.
	public bool getMoveEnd() {
		// True while a move is still running, so it means "not ended"; the view manager negates
		// it.
		return isMove;
	}
	
	// Use Method By Update.
	void Update () {
		if (isInitMove) {
			Timer += Time.deltaTime;
			
			if (Timer < this.InitMoveTime) {
				// Each axis applies the absolute gap with a fixed sign, moving from the init pose
				// toward the recorded one as percent goes from 0 to 1.
				float percent = Timer/this.InitMoveTime;
				float posX    = this.InitCameraPosition.x + getDistance(this.InitCameraPosition.x,this.InitRecPosition.x)*percent;
				float posY    = this.InitCameraPosition.y + getDistance(this.InitCameraPosition.y,this.InitRecPosition.y)*percent;
				float posZ    = this.InitCameraPosition.z - getDistance(this.InitCameraPosition.z,this.InitRecPosition.z)*percent;
				float rotX    = this.InitCameraRotation.x - getDistance(this.InitCameraRotation.x,this.InitRecRotation.x)*percent;
				float rotY    = this.InitCameraRotation.y + getDistance(this.InitCameraRotation.y,this.InitRecRotation.y)*percent;
				float rotZ    = this.InitCameraRotation.z + getDistance(this.InitCameraRotation.z,this.InitRecRotation.z)*percent;
				
				mCam.transform.position = new Vector3(posX,posY,posZ);
				mCam.transform.rotation = Quaternion.Euler(new Vector3(rotX,rotY,rotZ));
			} else {
				mCam.transform.position  = this.InitRecPosition;
				mCam.transform.rotation  = Quaternion.Euler(this.InitRecRotation);
				mCam.camera.orthographic = true;
				isInitMove = false;
				this.Timer = 0;
				setCameraAngleByDefault();
			}
		}
		
		
		// Update Move.
		if (isMove) {
			Timer += Time.deltaTime;
			
			if (Timer < this.MoveTime) {
				float percent = Timer/this.MoveTime;
				Vector3 getDistancesByAngle = new Vector3(getDistance(BaseRot.x, TargetRot.x),
			                                              getDistance(BaseRot.y, TargetRot.y),
			                                              getDistance(BaseRot.z, TargetRot.z));
				float angleX = 0;
				float angleY = 0;
				float angleZ = 0;
				float cameraSize = 0;
				
				for (int i=0; i<VectRot.Length; i++) {
					if (VectRot[i]) {
						switch (i) {
							// Counts back from the target: with base y 0, target 7.63 and percent
							// 0.5, angleY is 7.63 - 7.63*0.5 = 3.815; at percent 0 it equals the
							// base.
							case (0): angleX = TargetRot.x - getDistancesByAngle.x*(1-percent); break;
							case (1): angleY = TargetRot.y - getDistancesByAngle.y*(1-percent); break;
							case (2): angleZ = TargetRot.z - getDistancesByAngle.z*(1-percent); break;
						}
					} else {
						switch (i) {
							case (0): angleX = TargetRot.x + getDistancesByAngle.x*(1-percent); break;
							case (1): angleY = TargetRot.y + getDistancesByAngle.y*(1-percent); break;
							case (2): angleZ = TargetRot.z + getDistancesByAngle.z*(1-percent); break;
						}
					}
				}
				
				if (VectCamSize) {
					cameraSize = TargetCamSize - getDistance(BaseCamSize, TargetCamSize)*(1-percent);
				} else {
					// Example: base size 56.7, target 48.2 and percent 0.25 give 48.2 + 8.5*0.75 =
					// 54.575.
					cameraSize = TargetCamSize + getDistance(BaseCamSize, TargetCamSize)*(1-percent);
				}
				
				mCam.camera.orthographicSize = cameraSize;
				mCam.transform.rotation = Quaternion.Euler(angleX, angleY, angleZ);
				
			} else {
				this.isMove = false;
				this.Timer = 0;
				// The last running frame has percent below 1, so the exact preset is applied here
				// to remove the leftover gap.
				setCameraInitTarget();
			}
		}
		
	}
	
	
	// setRotation By State.
	private void setCameraInitTarget() {
		// Any state other than 1 or 2 falls back to the field preset, matching
		// setCameraTargetByState.
		switch (CameraState) {
			case (0): setCameraAngleByDefault(); break;
			case (1): setCameraAngleByEncount(); break;
			case (2): setCameraAngleBySkill();   break;
			default:  setCameraAngleByDefault(); break;
		}
	}
	
	// setTargetRotation and cameraSize.
	private void setCameraTargetByState() {
		switch (CameraState) {
			case (0): TargetRot = RotationByDefault; TargetCamSize = CameraSizeByDefault; break;
			case (1): TargetRot = RotationByEncount; TargetCamSize = CameraSizeByEncount; break;
			case (2): TargetRot = RotationBySkill;   TargetCamSize = CameraSizeBySkill;   break;
			default:  TargetRot = RotationByDefault; TargetCamSize = CameraSizeByDefault; break;
		}
	}
	
	// setNormalRotation.
	private void setCameraAngleByDefault() {
		this.mCam.transform.rotation = Quaternion.Euler(this.RotationByDefault);
		this.mCam.camera.orthographicSize = CameraSizeByDefault;
	}
	
	// setEncountRotation.
	private void setCameraAngleByEncount() {
		this.mCam.transform.rotation = Quaternion.Euler(this.RotationByEncount);
		this.mCam.camera.orthographicSize = CameraSizeByEncount;
	}
	
	// setSkillRotation.
	private void setCameraAngleBySkill() {
		this.mCam.transform.rotation = Quaternion.Euler(this.RotationBySkill);
		this.mCam.camera.orthographicSize = CameraSizeBySkill;
	}
	
	// Distance <=> Point.
	private float getDistance(float pointA, float pointB) {
		// Returns the absolute difference in every branch, never a sign; callers choose the
		// direction.
		if (pointA==pointB) { return 0; }
		
		if (pointA<0 && pointB>=0) {
			return Mathf.Abs(pointA-pointB);
		} else if (pointA>=0 && pointB<0) {
			return Mathf.Abs(pointA-pointB);
		} else {
			return Mathf.Abs(pointA-pointB);
		}
	}
	
}
