/*
 * Plays MotionTexture once as a frame sequence on TargetGUI while the QueenMotionManager on that
 * object reports an unfinished motion. It then restores Stand if ReturnToStand is set and sets the
 * manager's end flag.
 */
using UnityEngine;

public class QueenLaunchMotion : MonoBehaviour
{
	
	public GameObject TargetGUI = null;
	public float AnimeTime;//コマ送り
	public bool ReturnToStand = false;//終了と共にスタンド画像に戻る
	public Texture Stand = null;
	public Texture[] MotionTexture;
	
	private float Timer = 0.0f;
	private int NowIndex = 0;

	// ＣＳ＆ＣＯ関数 ***************************************************
	//Update関数から呼ばれる
	public void updateMotion ()
	{
		//終了フラグ立っていなかったら
		if (this.TargetGUI.GetComponent <QueenMotionManager> ().getMotionEnd () == false) {
			//コマ送り
			if (this.Timer > this.AnimeTime) {
				this.Timer = 0.0f;
				
				//インデックスが配列の最後を超えていなかったら
				if (this.NowIndex < this.MotionTexture.Length) {
					// Each texture appears after AnimeTime passes, and one more interval follows
					// the last before the end flag is set. Four textures at 0.1 therefore take
					// five intervals, roughly 0.5 s plus a frame per step.
					this.TargetGUI.guiTexture.texture = MotionTexture [NowIndex];
					NowIndex++;
				
				} else {
					//フラグが立っていたら
					if (this.ReturnToStand) {
						this.TargetGUI.guiTexture.texture = this.Stand;
					}
					// Index and timer reset so the same motion plays from its start on the next
					// launch.
					NowIndex = 0;
					Timer = 0.0f;
					//終了フラグ
					this.TargetGUI.GetComponent <QueenMotionManager> ().setMotionEnd (true);
				}
				
			} else {
				this.Timer += Time.deltaTime;
			}

		}

			
	}
	
}
