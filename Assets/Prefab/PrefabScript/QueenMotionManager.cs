/*
 * Chooses which queen motion runs each frame. setLaunchMotion switches the name only when the end
 * flag is set. Idle and idlebattle leave the flag set, so they can be replaced at any time. Ready,
 * attack, jump and wjump clear it until their QueenLaunchMotion sets it again after its last
 * frame. Update calls updateMotion for the current name every frame, so a finished one-shot motion
 * keeps being called but does nothing until a new name arrives.
 */
using UnityEngine;

public class QueenMotionManager : MonoBehaviour
{
	
	public GameObject MotionIdle = null;
	public GameObject MotionIdleBattle = null;
	public GameObject MotionReady = null;
	public GameObject MotionAttack = null;
	public GameObject MotionJump = null;
	public GameObject MotionWJump = null;
	
	private bool MotionEnd = false;
	private string LaunchMotionName = string.Empty;
	
	//ＣＯＭＭＯＮ関数 ***************************************************
	
	private void Awake ()
	{
		// Starts in the looping idle state with the end flag set, so the first request is
		// accepted.
		MotionEnd = true;
		LaunchMotionName = "idle";
	}

	//演出する
	public void setLaunchMotion (string name)
	{
		//演出が終わっていたら
		if (MotionEnd) {
			// Requests made while a one-shot motion runs are dropped, not queued, and unknown
			// names log an error and keep the current motion.
			switch (name) {
				
			case "idle":
				LaunchMotionName = name;
				MotionEnd = true;
				break;
				
			case "idlebattle":
				LaunchMotionName = name;
				MotionEnd = true;
				break;
				
			case "ready":
				LaunchMotionName = name;
				MotionEnd = false;
				break;
				
			case "attack":
				LaunchMotionName = name;
				MotionEnd = false;
				break;
				
			case "jump":
				LaunchMotionName = name;
				MotionEnd = false;
				break;
				
			case "wjump":
				this.LaunchMotionName = name;
				this.MotionEnd = false;
				break;
				
			default:
				Debug.LogError ("noname");
				break;
			}
			
		}
	}
	
	// MonoBehaviour Method   -------------------------
	
	private void Update ()
	{
		switch (LaunchMotionName) {
			
		case "idle":
			MotionIdle.GetComponent<QueenIdleMotion> ().updateMotion ();
			break;
			
		case "idlebattle":
			MotionIdleBattle.GetComponent<QueenIdleMotion> ().updateMotion ();
			break;
			
		case "ready":
			MotionReady.GetComponent<QueenLaunchMotion> ().updateMotion ();
			break;
			
		case "attack":
			MotionAttack.GetComponent<QueenLaunchMotion> ().updateMotion ();
			break;
			
		case "jump":
			MotionJump.GetComponent<QueenLaunchMotion> ().updateMotion ();
			break;
			
		case "wjump":
			MotionWJump.GetComponent<QueenLaunchMotion> ().updateMotion ();
			break;
			
		default:
			Debug.LogError ("noname");
			break;
		}

	}

	//終了フラグの設定(外参照用)
	public void setMotionEnd (bool flag)
	{
		// QueenLaunchMotion sets this to true through its TargetGUI once its frame list is done.
		this.MotionEnd = flag;
	}
	
	//終了フラグの取得(外部参照用)
	public bool getMotionEnd ()
	{
		return this.MotionEnd;
	}
}
