/*
 * Moves a result icon in a straight line to a target point after a delay, then plays the "select"
 * sound effect and destroys the icon. setLaunch arms the motion and records the offset to the
 * target. Update then steps through three phases: it waits StartTime seconds, moves over UseTime
 * seconds, then plays the sound and destroys the icon.
 */
using UnityEngine;

public class ResultIconMotion : MonoBehaviour {
	//アニメーションにかける時間
	public float UseTime = 0;

	private float StartTime;
	private Vector2 TargetPosition;

	private float Timer;

	private bool Launch;

	private Vector2 Distance;
	//移動フェーズ
	private int Phase;

	public void setLaunch(Vector2 getPosition, float getTime){
		Timer = 0;

		TargetPosition = getPosition;

		StartTime = getTime;

		Launch = true;

		Distance.x = TargetPosition.x - this.gameObject.transform.position.x;
		Distance.y = TargetPosition.y - this.gameObject.transform.position.y;
	}

	void Update () {
		if (Launch) {

			Timer += Time.deltaTime;


			switch(Phase){
			case 0:

				if(Timer>StartTime){
					Timer = 0;
					Phase++;
				}

				break;

			case 1:

				updateMove();

				if(Timer>UseTime){
					Timer = 0;
					// Snapping here covers the last frame, where Timer has passed UseTime and
					// updateMove did not move; with UseTime 0 the icon jumps straight there.
					this.gameObject.transform.position = TargetPosition;
					Phase++;
				}
				break;

			case 2:

				GameManager gamemana = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
				SoundEffectPlayer SE = gamemana.SoundEffect.GetComponent<SoundEffectPlayer>();
				SE.PlaySE("select");

				Destroy(this.gameObject);
				break;
			}

		}

	}

	private void updateMove(){
		if(Timer<UseTime){
			float percent = Timer/UseTime;

			// Example: target x 10 and start x 4 give Distance 6, so at the halfway point x is 10
			// - 6*0.5 = 7.
			float targetpositionx = TargetPosition.x-(Distance.x*(1-percent));
			float targetpositiony = TargetPosition.y-(Distance.y*(1-percent));

			this.gameObject.transform.position = new Vector3(targetpositionx, targetpositiony, this.gameObject.transform.position.z);
		}

	}
}
