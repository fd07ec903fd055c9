/*
 * Drives one coin clone: Awake hides it, and setLaunch records the start point and settings and
 * shows it. Update then runs two phases off an accumulated timer. Phase 0 raises the coin linearly
 * by PopupDistance over PopupTime while spinning it RotateNum full turns about Y. Phase 1 holds it
 * at the top for AfterViewTime and then destroys the object.
 */
using UnityEngine;

/// <summary>
/// 呼び出されるとsetLaunch関数が呼ばれる
/// Updateで稼働、終了したら消去
/// </summary>
public class CoinMotion : MonoBehaviour
{
	
	
	private float PopupDistance = 0.0f;//浮く高さ
	private float PopupTime = 0.0f;//浮く速さ
	private float AfterViewTime = 0.0f;//終了した後の停滞時間
	private int RotateNum = 0;//回転数
	
	private Vector3 RecPosition = Vector3.zero; //カウント開始の位置
	private int Phase = 0;//処理中のフェイズ
	private float Timer = 0.0f;//処理中のタイム
	/// <summary>
	/// Update does nothing until setLaunch sets this, so an unlaunched clone stays idle and hidden.
	/// </summary>
	private bool Launch = false;
	
	//パラメータ代入
	public void setLaunch (Vector3 getPosition, float getDistance, float getTime, float getViewTime, int getRotateNum)
	{
		//初期化
		this.Timer = 0.0f;
		this.Launch = true;
		
		//代入
		this.RecPosition = getPosition;
		this.PopupDistance = getDistance;
		this.PopupTime = getTime;
		this.AfterViewTime = getViewTime;
		this.RotateNum = getRotateNum;
		
		//表示して初期位置へ移動
		this.gameObject.SetActiveRecursively (true);
		this.gameObject.transform.position = getPosition;
	}
	
	// ＣＯＭＭＯＮ関数 ***************************************************
	
	//このスクリプトをBaseプレハブに付けた時最初に動く関数
	private void Awake ()
	{
		//スタートコインのプレハブからスクリプトを切り離したデフォルトだがオブジェとして配置されている可能性があるので、念のためオブジェを消しておく
		this.gameObject.SetActiveRecursively (false);
		this.Launch = false;
	}
	
	//発射されたらスタート
	private void Update ()
	{
		//発射されていたら
		if (this.Launch) {
			this.Timer += Time.deltaTime;
			//カウント開始
			if (Phase == 0) {
				
				//コインは上に上昇し回る
				if (this.Timer < this.PopupTime) {
					
					//上昇
					float getRate = this.Timer / this.PopupTime;
					float posX = this.RecPosition.x;
					// Example: PopupTime 0.5, PopupDistance 2, RotateNum 3 and Timer 0.25 give
					// rate 0.5, so y is start plus 1 and the Y angle is 540 degrees.
					float posY = this.RecPosition.y + (this.PopupDistance * getRate);
					float posZ = this.RecPosition.z;
					
					//回転
					float rot = 360.0f * this.RotateNum * getRate;
					
					//代入
					this.gameObject.gameObject.transform.rotation = Quaternion.Euler (0.0f, rot, 0.0f);
					this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
					
					
				} else {
					
					// Once the timer reaches PopupTime the coin is snapped to exactly start plus
					// PopupDistance with rotation reset, and the timer restarts for the hold. A
					// PopupTime of zero comes straight here without dividing.
					this.Phase++;
					this.Timer = 0.0f;
					
					//位置調整
					float posX = RecPosition.x;
					float posY = RecPosition.y + this.PopupDistance;
					float posZ = RecPosition.z;
					
					//回転調整
					this.gameObject.gameObject.transform.rotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
					
					//代入
					this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
				}
				//停滞
			} else if (Phase == 1) {
				// Destroying the object makes the generator's reference compare equal to null,
				// which is what its getMotionEnd waits for.
				if (this.Timer > this.AfterViewTime) {
					Destroy (this.gameObject);
				}
			}

		}
	}
}
