/*
 * Plays stage music on two audio sources and cross-fades between the field theme and a battle or
 * boss theme. CrossFeedPlaySound starts the incoming track at zero volume. Update then ramps both
 * volumes linearly over CrossFeedTime seconds and stops the outgoing track. The field track's
 * playback time is saved when it fades out, so a fade back resumes it from that point.
 */
using UnityEngine;

public class SoundBackPlayer : MonoBehaviour {

	//BGMクロスフィード開始時間
	public float CrossFeedTime;

	public GameObject FieldPlayer;

	public GameObject BattlePlayer;

	private float FieldBGMRecTime;
	private float Timer;
	private bool isCrossFeed;
	//フィールドテーマを演奏していたかどうか
	private bool isPlayField;

	public void StopSound(){
		FieldPlayer.audio.volume=1;
		FieldPlayer.audio.Stop();
		BattlePlayer.audio.Stop();
	}
	public void PlaySound(){
		StageDataTemplate stageData = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
		FieldPlayer.audio.clip = stageData.FieldTheme;
		FieldPlayer.audio.time = 0;
		FieldPlayer.audio.Play();
		isPlayField = true;
	}
	//タッチスイッチなどの操作で、バトルモードに切り替わる時に呼び出す
	//bossを含む、バトルかどうかの判定を引数で渡す
	public void CrossFeedPlaySound( bool battle, bool isBoss ){
		StageDataTemplate stageData = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();

		// With the stage's SoundChange flag off nothing happens, and the field theme keeps
		// playing.
		if (stageData.SoundChange) {
			isCrossFeed = getCrossFeedFlag(battle);

			if(isCrossFeed){
				
				//フィールドテーマから、バトルに"切り替わる際"
				//フィールドから距離を取る
				if(isPlayField){
					//フィールドテーマからボスサウンドに遷移する場合
					if(isBoss){
						BattlePlayer.audio.clip = stageData.BossTheme;
						//ボスＢＧＭではない場合
					}else{
						BattlePlayer.audio.clip = stageData.BattleTheme;
					}
					BattlePlayer.audio.volume = 0;
					BattlePlayer.audio.time = 0;
					BattlePlayer.audio.Play();
					isPlayField = false;
					
					//逆にフィールドに遷移する場合
				}else{
					
					FieldPlayer.audio.volume = 0;
					FieldPlayer.audio.time = FieldBGMRecTime;
					FieldPlayer.audio.Play();
					isPlayField = true;
					
					//フィールドテーマに戻る場合、ボスの記録は無視できるし記録できない
				}
			}
		}
	}

	void Update(){
		if (isCrossFeed) {
			
			Timer += Time.deltaTime;
			
			if (Timer < CrossFeedTime) {
				float percent = Timer / CrossFeedTime;
				// isPlayField was flipped when the fade began, so here it names the incoming
				// track.
				if (!isPlayField) {
					FieldPlayer.audio.volume = 1 - percent;
					BattlePlayer.audio.volume = percent;
				} else {
					FieldPlayer.audio.volume = percent;
					BattlePlayer.audio.volume = 1 - percent;
					
				}
			} else {
				if (!isPlayField) {
					FieldBGMRecTime = FieldPlayer.audio.time;
					FieldPlayer.audio.Stop();
				} else {
					BattlePlayer.audio.Stop();
				}
				Timer = 0;
				isCrossFeed = false;
			}
		}
	}
	//クロスフェードを開始するかどうかを決める関数
	private bool getCrossFeedFlag( bool battle ){
		//フィールドから飛んできたフラグが立っていて
		if (isPlayField) {
			//トレジャーへ飛んだ場合はクロスフェードする必要がない
			if(battle){
				// A fade starts only when the track really changes, from field to battle or from
				// battle to non-battle. Field to non-battle and battle to battle return false.
				return true;
			}
		}
		//トレジャーから飛んできたフラグが立っていて
		if (!isPlayField&&!battle) {
			//フィールドへ飛んだ場合はクロスフェードする必要がない
			return true;
		}

		return false;
	}
}
