/*
 * Moves one item icon relative to the position recorded in Awake. It rises by UpDistance over
 * UpTime, drops by DownDistance over DownTime, pauses for AfterViewTime, then is destroyed.
 * setLaunch shows the object, swaps in the texture and lets Update run the timer-driven phases.
 */
using UnityEngine;

/// <summary>
/// ボタンを呼ばれたら演出する
/// 演出後は開始地点に戻っている。生成物は削除
/// </summary>
public class ItemIconMotion : MonoBehaviour {

	public float UpDistance = 0;//上昇距離
	public float DownDistance = 0;//下降距離
	public float UpTime = 0;//上昇時間
	public float DownTime = 0;//下降時間
	public float AfterViewTime = 0;//上昇下降後の停滞時間

	private Vector3 RecPosition = Vector3.zero;
	private bool Launch = false;
	private float Timer = 0;
	private int  Phase = 0;
	
	private void Awake () {
		// The start point is the clone's position at creation, since setLaunch does not move it.
		this.RecPosition = this.gameObject.transform.position;
		this.gameObject.SetActiveRecursively (false);
	}

	public void setLaunch (Texture getTexture) {
		this.gameObject.SetActiveRecursively (true);
		this.Launch = true;
		this.gameObject.guiTexture.texture = getTexture;
	}
	
	private void Update () {
		//発射されていたら
		if (this.Launch) {
			this.Timer += Time.deltaTime;
			//カウント開始
			if (Phase == 0) {
				
				if (this.Timer < this.UpTime) {
					float getRate = this.Timer/this.UpTime;
					float posX = this.RecPosition.x;
					float posY = this.RecPosition.y + (this.UpDistance * getRate);
					float posZ = this.RecPosition.z;
					this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
					
				} else {
					// Each phase ends by snapping to the exact target height and resetting the
					// timer before moving on.
					this.Timer = 0.0f;
					
					float posX = RecPosition.x;
					float posY = RecPosition.y + this.UpDistance;
					float posZ = RecPosition.z;
					this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
					this.Phase++;
				}
				
			} else if (Phase == 1) {
				
				if (this.Timer < this.DownTime) {
					float getRate = this.Timer/this.DownTime;
					float posX = this.RecPosition.x;
					// Example: UpDistance 0.1, DownDistance 0.1, DownTime 0.2 and Timer 0.1 give y
					// = start + 0.1 - 0.05. Equal distances end the fall at the start height.
					float posY = this.RecPosition.y + this.UpDistance - (this.DownDistance * getRate);
					float posZ = this.RecPosition.z;
					this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
				
				} else {
					this.Timer = 0.0f;
					
					float posX = RecPosition.x;
					float posY = RecPosition.y + this.UpDistance - this.DownDistance;
					float posZ = RecPosition.z;
					this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
					this.Phase++;
				}
				
			} else if (this.Phase == 2) {
				if (this.Timer > this.AfterViewTime) {
					this.Phase++;
				}
				
			} else {
				// Phase 3 starts the frame after the pause ends and destroys the object, which
				// lets ItemIconGenerator report the end.
				Destroy (this.gameObject);
			}

		}
	}
}
