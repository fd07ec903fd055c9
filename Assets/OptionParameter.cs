/*
 * Holds option settings: the speed level and the BGM and sound-effect switches. Awake loads them
 * from the save object found by tag. The speed level picks entries from two wait-time tables, and
 * the sound setters write back to the save data.
 */
using UnityEngine;
public class OptionParameter : MonoBehaviour
{
	private bool SoundEffect;
	private bool SoundBGM;
	
	/// <summary>
	/// Kept within 0..2 by setSpeedLv, to match the three-entry tables. A higher level means
	/// shorter waits: level 0 gives a 3.0s battle wait and 1.2s message wait, level 2 gives 0.6s
	/// and 0.4s.
	/// </summary>
	private int			SpeedLv = 2;
	
	void Awake() {
		SaveDataShip save = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		setSpeedLv(save.getOptionSpeed());
		SoundEffect = save.getOptionPlaySE();
		SoundBGM = save.getOptionPlayBGM();
	}
	
	//戦闘行動の待ち時間
	private float[]		BattleActivateTime = {
				3.0f,1.0f,0.6f,
					};	
	
	//リール結果のメッセージ待ち時間
	private float[]		ReelEventWaitMsg = {
							1.2f,0.8f,0.4f
					};
					
					
	public float getBattleActivateTime() {
		
		return BattleActivateTime[SpeedLv];
	
	}
	
	public float getReelEventWaitMsgTime() {
		
				return ReelEventWaitMsg[SpeedLv];
				
	}
	
	
	
	
	/// <summary>
	/// Out-of-range values are clamped rather than rejected; for example, 5 becomes 2 and -1
	/// becomes 0. The value is not saved from here.
	/// </summary>
	public void setSpeedLv(int getValue) {
		
		SpeedLv = getValue;
		if (SpeedLv > 2) {
			SpeedLv = 2;
		}
		if (SpeedLv < 0) {
			SpeedLv = 0;
		}
		
	}
	
	
	public bool getSoundEffect () {
		
		return SoundEffect;
	}

	public bool getSoundBGM () {
	
		return SoundBGM;
	}
	
	public int getSpeedLv () {
		
		return SpeedLv;
	}	
	
	
	/// <summary>
	/// Besides storing and saving the flag, it starts or stops the BGM player on the tagged
	/// GameManager right away.
	/// </summary>
	public void setBgm(bool getBool) {
	
		SoundBGM = getBool;
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		saveship.setOptionPlayBGM(getBool);
		GameManager GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		if (getBool) {
			GM.BGM.GetComponent<SoundBackPlayer>().PlaySound();
		}else{
			GM.BGM.GetComponent<SoundBackPlayer>().StopSound();
		}
		
	}
	
	
	/// <summary>
	/// Only stores and saves the flag; unlike setBgm, it does not touch any player.
	/// </summary>
	public void setSE(bool getBool) {
		SoundEffect = getBool;
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		saveship.setOptionPlaySE(getBool);
	}
	
	
}
