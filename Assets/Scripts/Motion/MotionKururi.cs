/*
 * Hops the object KururiDistance up and back to a recorded position over KururiTime while spinning
 * it KururiNum full turns around Y, in Update after setLaunch. Once the spin passes 180 degrees,
 * it sets its PolyPlaneClip's front and back textures to the action texture DatabaseCharacter
 * returns for CharaCode, once per launch. At the end, position and rotation reset and MotionEnd is
 * set.
 */
using UnityEngine;

public class MotionKururi : MonoBehaviour {


	public int KururiNum = 1;
	public float KururiDistance = 22f;
	public float KururiTime = 0.25f;

	//パラメータ管理変数
	private bool Launch;
	private bool Change;
	private bool MotionEnd;
	private string CharaCode;
	private float Timer;

	//参照変数
	private Vector3 RecPosition;


	public void setLaunch(Vector3 getPosition, string getCharaCode){
		
		//パラメータセット
		this.Launch = true;
		this.Change = false;
		this.MotionEnd = false;

		this.CharaCode = getCharaCode;

		this.Timer = 0;
		this.RecPosition = getPosition;
		

	}



	public bool getMotionEnd(){
		return this.MotionEnd;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Launch) {
			
			
			Timer += Time.deltaTime;
			
			// The first half rises and the second half falls. With the defaults 22 and 0.25, at
			// 0.0625 seconds the object is 11 above RecPosition.
			if (Timer < KururiTime / 2f) {
				float per = Timer/(KururiTime/2f);
				
				float setX  = this.RecPosition.x;
				float setY  = this.RecPosition.y + KururiDistance*per;
				float setZ  = this.RecPosition.z;
				gameObject.transform.position = new Vector3(setX,setY,setZ);

			} else if (Timer < KururiTime) {
				float per = (Timer-KururiTime/2f)/(KururiTime/2f);
				
				float setX  = this.RecPosition.x;
				float setY  = this.RecPosition.y + KururiDistance-KururiDistance*per;
				float setZ  = this.RecPosition.z;
				gameObject.transform.position = new Vector3(setX,setY,setZ);

				
				
			} else {
				gameObject.transform.position = this.RecPosition;
				gameObject.transform.rotation = Quaternion.Euler(0, 0f, 0f);
				Launch = false;
				MotionEnd = true;
			}
			
			
			
			// This check comes after the position step, so on the finishing frame the reset
			// rotation is not overwritten.
			if(Timer < KururiTime){
				// With KururiNum 1 and KururiTime 0.25, the 180 degree mark comes at 0.125
				// seconds; with KururiNum 2 it comes at 0.0625.
				float getRot = 360*KururiNum*(Timer/KururiTime);
				if(!Change && getRot > 180){
					Change = true;
					// Needs an object tagged DbChara, and a PolyPlaneClip on this object whose
					// Front and Back have renderers.
					DatabaseCharacter mCls = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
					PolyPlaneClip pClip = gameObject.GetComponent<PolyPlaneClip>();
					Material mFronMat = pClip.Front.renderer.material;
					Material mBackMat =pClip.Back.renderer.material;
					
					mFronMat.mainTexture = mCls.getTexAction(this.CharaCode);
					mBackMat.mainTexture = mCls.getTexAction(this.CharaCode);
					
					
					
				}
				gameObject.transform.rotation = Quaternion.Euler(0, getRot, 0f);
			}
			
		}
		
		
	}

}
