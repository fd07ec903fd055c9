/*
 * Animates one critical-hit clone. It is hidden on Awake and placed and shown by setLaunch. Update
 * then moves it straight up by PopupDistance over PopupTime and destroys it as soon as the timer
 * reaches PopupTime, without snapping to the final height.
 */
using UnityEngine;

/// <summary>
/// 呼び出されるとsetLaunch関数が呼ばれる
/// Updateで稼働、終了したら消去
/// </summary>
public class CriticalMotion : MonoBehaviour
{
	
	private float PopupDistance = 0.0f;//浮く高さ
	private float PopupTime = 0.0f;//浮く速さ
	
	private Vector3 RecPosition = Vector3.zero;
	private float Timer = 0.0f;
	private bool Launch = false;
	
	public void setLaunch (Vector3 getPosition, float getDistance, float getTime)
	{
		//初期化
		this.Timer = 0.0f;
		this.Launch = true;
		
		//代入
		this.RecPosition = getPosition;
		this.PopupDistance = getDistance;
		this.PopupTime = getTime;
		
		//表示して初期位置へ移動
		this.gameObject.SetActiveRecursively (true);
		this.gameObject.transform.position = getPosition;
		
	}

	//このスクリプトをBaseプレハブに付けた時最初に動く関数
	private void Awake ()
	{
		//クリティカルパーティクルのプレハブからスクリプトを切り離したデフォルトだがオブジェとして配置されている可能性があるので、念のためオブジェを消しておく
		this.gameObject.SetActiveRecursively (false);
		this.Launch = false;
	}
	
	private void Update ()
	{
		//発射されていたら
		if (this.Launch) {
			this.Timer += Time.deltaTime;
			//移動
			if (this.Timer < this.PopupTime) {
				
				float getRate = this.Timer / this.PopupTime;
				float posX = this.RecPosition.x;
				// Example: Timer 0.3 of PopupTime 0.6 gives rate 0.5, placing the text halfway up.
				float posY = this.RecPosition.y + (this.PopupDistance * getRate);
				float posZ = this.RecPosition.z;
				this.gameObject.transform.position = new Vector3 (posX, posY, posZ);
				
			} else {
				// A PopupTime of zero skips the rise and destroys the object on its first launched
				// update.
				Destroy (this.gameObject);
			}

		}
	}
}
