/*
 * A GUI button that, when released over, plays its AnimationTexture frames forward and, if LoopEnd
 * is set, back again. updateRequest reports true once the forward pass finishes and keeps doing so
 * until setInitMotion or a new press clears it. Without LoopEnd the animation halts on the last
 * frame and the request never reports true.
 */
using UnityEngine;

public class ReverButtonRequester : MonoBehaviour{

	public float AnimationTime;
	public Texture[] AnimationTexture;
	public bool LoopEnd;
	
	private bool isAnime;
	private float Timer;
	private int nowIndex;
	private bool MotionSend;
	private bool loopVect = true;
	
	void Update () {
		if(isAnime){
			Timer += Time.deltaTime;
			// One frame step per AnimationTime seconds; any time past the threshold is dropped
			// when Timer resets.
			if(Timer > AnimationTime){
				Timer = 0.0f;
				if(loopVect){
					nowIndex++;
					if(nowIndex >= AnimationTexture.Length){
						nowIndex = AnimationTexture.Length-1;
						if(LoopEnd){
							MotionSend = true;
							loopVect = false;
							}else{
								isAnime = false;
								}
						}
					}else{
						nowIndex--;
						if(nowIndex < 0){
							nowIndex = 0;
							isAnime = false;
							}
						}
				gameObject.guiTexture.texture = AnimationTexture[nowIndex];
				}
			}
		}
	
	public bool updateRequest(){
		if(HitTestThis()){
			// Clicks during a running animation are ignored, so the animation never restarts
			// midway.
			if(!isAnime){
				MotionSend = false;
				loopVect = true;
				isAnime = true;
				Timer = 0.0f;
				nowIndex = 0;
				gameObject.guiTexture.texture = AnimationTexture[0];
				}
			}
		return MotionSend;
		}
	public void setInitMotion(){
		MotionSend = false;
		}
	
	/// <summary>
	/// Mouse position as a fraction of the screen is tested against the object's position and scale
	/// as a centered rectangle in the same 0..1 space. Example: position 0.5 and scale 0.2 accept X
	/// strictly between 0.4 and 0.6. Only the frame the left button is released counts.
	/// </summary>
	private bool HitTestThis(){
		if(Input.GetMouseButtonUp(0)){
			float X = Input.mousePosition.x / Screen.width;
			float Y = Input.mousePosition.y / Screen.height;
			
			float gX = gameObject.transform.position.x;
			float gY = gameObject.transform.position.y;
			
			float gXscale = gameObject.transform.localScale.x;
			float gYscale = gameObject.transform.localScale.y;
			
			
			if( X > gX - gXscale / 2 && X < gX + gXscale / 2 ){
				if(Y > gY - gYscale / 2 && Y < gY + gYscale / 2){
					return true;
					}else{
						return false;
						}
			}else{
					return false;
					}
		}else{
				return false;
				}

		}

}
