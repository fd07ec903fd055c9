/*
 * Runs a blink cycle on TargetGUI's texture, advanced one step per call from QueenMotionManager's
 * Update. Motion 0 waits BetweenTime. States 1 to 4 each wait BlinkTime before showing Blink1,
 * Blink2, Blink1 and finally Stand, then the cycle returns to 0.
 */
using UnityEngine;

public class QueenIdleMotion : MonoBehaviour
{
	
	public GameObject TargetGUI = null;
	public float BetweenTime;//次の瞬きまで
	public float BlinkTime;//瞬き
	
	public Texture Stand = null;
	public Texture Blink1 = null;
	public Texture Blink2 = null;
	
	private float Timer = 0.0f;
	private int Motion = 0;

	// ＣＳ＆ＣＯ関数 ***************************************************
	//Update関数から呼ばれる
	public void updateMotion ()
	{
		//次のまばたきまで通常画像
		if (this.Motion == 0) {
			// Time is added only while waiting, and the frame that crosses the threshold just
			// resets the timer, so each wait lasts its time plus about one frame.
			if (this.Timer >= this.BetweenTime) {
				this.Timer = 0.0f;
				this.Motion = 1;
			
			} else {
				this.Timer += Time.deltaTime;
			}
			
		} else if (this.Motion == 1) {
			if (this.Timer >= this.BlinkTime) {
				this.Timer = 0.0f;
				this.Motion = 2;
				// Example: BetweenTime 3 and BlinkTime 0.1 show Blink1 at about 3.1 s, Blink2 at
				// 3.2, Blink1 at 3.3 and Stand at 3.4.
				this.TargetGUI.guiTexture.texture = this.Blink1;
			
			} else {
				this.Timer += Time.deltaTime;
			}

		} else if (this.Motion == 2) {
			if (this.Timer >= this.BlinkTime) {
				this.Timer = 0.0f;
				this.Motion = 3;
				this.TargetGUI.guiTexture.texture = this.Blink2;
			
			} else {
				this.Timer += Time.deltaTime;
			}

		} else if (this.Motion == 3) {
			if (this.Timer >= this.BlinkTime) {
				this.Timer = 0.0f;
				this.Motion = 4;
				this.TargetGUI.guiTexture.texture = this.Blink1;
			
			} else {
				this.Timer += Time.deltaTime;
			}

		} else if (this.Motion == 4) {
			if (this.Timer >= this.BlinkTime) {
				this.Timer = 0.0f;
				this.Motion = 0;
				this.TargetGUI.guiTexture.texture = this.Stand;
			
			} else {
				this.Timer += Time.deltaTime;
			}

		}
		
	}
	
}
