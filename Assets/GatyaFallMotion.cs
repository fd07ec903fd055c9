/*
 * Drops an object onto a fixed ground height and bounces it once, timed by frame delta. Awake
 * places it FallDistance above the ground and arms the motion. Update then runs the fall phase and
 * the bounce phase in turn. Both phases share Timer and reset it when they finish, and the next
 * step disarms the motion.
 */
using UnityEngine;

public class GatyaFallMotion : MonoBehaviour
{
	private const float GROUND_X = 0;
	private const float GROUND_Y = 2.02f;
	private const float GROUND_Z = 0;
	
	public float FallDistance;
	public float BoundDistance;
	public float FallTime;
	public float BoundTime;
	private int Phase = 0;
	private float Timer = 0;
	private bool	isLaunch;	//発射した
	
	
	private void Awake() 
	{
		// The public distances are read here in Awake, so values set in the inspector decide the
		// start height. Changing FallDistance later only affects the fall curve.
		transform.localPosition = new Vector3(GROUND_X,GROUND_Y + FallDistance,GROUND_Z);
		isLaunch = true;
	}
	
	private void Update()
	{
		if (isLaunch) {//発射されてリム

			
			switch(Phase) {
				case 0:	//地面カエル
				if (updateFall()) {Phase ++;}
				break;
				case 1:	//跳ね返る
				if (updateBound()) {Phase ++;}
				break;
				// Reached on the frame after the bounce finishes. It resets Phase and Timer but
				// leaves isLaunch false, so nothing in this class restarts the motion.
				default:
				Phase = 0;
				
				//終わったら外す
				isLaunch = false;
				Timer = 0;
				break;
			}
			
		}
		
		
	}
	
	private bool updateBound () 
	{
		Timer += Time.deltaTime;
		
		// The bounce is linear up, then linear down. With BoundTime 0.5 and BoundDistance 1, y is
		// GROUND_Y+0.5 at 0.25s, GROUND_Y+1 at 0.5s, GROUND_Y+0.5 at 0.75s, and it snaps to the
		// ground from 1.0s on.
		if (Timer < BoundTime) 
		{	//上昇中
			
			float per = Timer / BoundTime;
			
			//上昇処理
			float y = GROUND_Y + BoundDistance*per;
			
			transform.localPosition = new Vector3(transform.position.x,y,transform.position.z);
			
		}
		else if(Timer < BoundTime * 2) {
			
			//下落
			float per = (Timer - BoundTime) / BoundTime;
		
			float y = GROUND_Y + BoundDistance - BoundDistance*per;
			
			transform.localPosition = new Vector3(transform.position.x,y,transform.position.z);
			
		}
		else {
			
			// The end of the bounce also clears any rotation and resets the timer for the next
			// phase.
			transform.rotation = Quaternion.Euler(0,0,0);
			transform.localPosition = new Vector3(GROUND_X,GROUND_Y,GROUND_Z);
			Timer = 0;
			
			return true;
		}
		

	return false;
	
	}
	
	private bool updateFall () 
	{
		Timer += Time.deltaTime;
		
		if (Timer < FallTime) 
		{	//落下中
			
			// per runs from 0 up toward 1 across FallTime. With FallDistance 2, y starts at
			// GROUND_Y+2 and falls linearly to GROUND_Y.
			float per = Timer / FallTime;
			
			//落下処理
			
			float x = transform.localPosition.x;
			
			float y = GROUND_Y + FallDistance - FallDistance*per;
			
			float z = transform.localPosition.z;
		
			transform.localPosition = new Vector3(x,y,z);
			
		}
		else {
			
			transform.localPosition = new Vector3(GROUND_X,GROUND_Y,GROUND_Z);
			Timer = 0;
			
			return true;
		}
		
		
		return false;
		
	}
	
	
	
}
