/*
 * Holds one stage's settings as edited in the Unity inspector: slot price, music clips, talk and
 * boss data, nine levels of three reel symbol lists, and three levels of nine enemy boxes. On
 * Awake it first logs errors when the reel or enemy data is too short, then packs each level's
 * non-empty enemy boxes into the Lv1 to Lv3 pool arrays. Other code reads reel symbols through
 * getReelListCodes, which clamps the level and row it is given, and getEncountMax counts the
 * "encount" symbols on the center reels of the usable levels.
 */
using UnityEngine;

public class StageDataTemplate : MonoBehaviour {
	
	/// <summary>
	/// Returned unchanged by getSlotPrice; 10 is only the default used when the inspector does not
	/// set another value.
	/// </summary>
	public int SlotPrice=10;
	public AudioClip FieldTheme;
	public AudioClip BattleTheme;
	public AudioClip BossTheme;
	public bool SoundChange;
	public Texture StagePlateIcon;
    public bool IsTalk;
	public Texture TalkCharacter;
	public string[] TalkData;
	
	public bool Boss;
	public string[] BossCharacter;
	public bool[] BossElement;
	public string[] BossActionPatern;
	

	public string TAG000="--------------------------------";
	/// <summary>
	/// Each level has three symbol lists, picked in getReelListCodes as row 0 left, row 1 center
	/// and row 2 right. getReelLevelLength counts a level as usable only when all three lists hold
	/// at least 4 entries.
	/// </summary>
	public string[] LV1_REEL_LEFT;
	public string[] LV1_REEL_CENTER;
	public string[] LV1_REEL_RIGHT;
		
	public string[] LV2_REEL_LEFT;
	public string[] LV2_REEL_CENTER;
	public string[] LV2_REEL_RIGHT;
	
	public string[] LV3_REEL_LEFT;
	public string[] LV3_REEL_CENTER;
	public string[] LV3_REEL_RIGHT;
	
	public string[] LV4_REEL_LEFT;
	public string[] LV4_REEL_CENTER;
	public string[] LV4_REEL_RIGHT;
	
	public string[] LV5_REEL_LEFT;
	public string[] LV5_REEL_CENTER;
	public string[] LV5_REEL_RIGHT;
	
	public string[] LV6_REEL_LEFT;
	public string[] LV6_REEL_CENTER;
	public string[] LV6_REEL_RIGHT;
	
	public string[] LV7_REEL_LEFT;
	public string[] LV7_REEL_CENTER;
	public string[] LV7_REEL_RIGHT;
	
	public string[] LV8_REEL_LEFT;
	public string[] LV8_REEL_CENTER;
	public string[] LV8_REEL_RIGHT;
	
	public string[] LV9_REEL_LEFT;
	public string[] LV9_REEL_CENTER;
	public string[] LV9_REEL_RIGHT;
	
	public string TAG010="--------------------------------";
	/// <summary>
	/// WriteEnemyPool gathers these level 1 boxes, in order, into Lv1EnemyPool and drops the empty
	/// ones; getEnemyLevelLength(1) counts the non-empty ones.
	/// </summary>
	public string[] LV1_ENEMY_BOX1;
	public string[] LV1_ENEMY_BOX2;
	public string[] LV1_ENEMY_BOX3;
	public string[] LV1_ENEMY_BOX4;
	public string[] LV1_ENEMY_BOX5;
	public string[] LV1_ENEMY_BOX6;
	public string[] LV1_ENEMY_BOX7;
	public string[] LV1_ENEMY_BOX8;
	public string[] LV1_ENEMY_BOX9;
	
	public string TAG020="--------------------------------";
	public string[] LV2_ENEMY_BOX1;
	public string[] LV2_ENEMY_BOX2;
	public string[] LV2_ENEMY_BOX3;
	public string[] LV2_ENEMY_BOX4;
	public string[] LV2_ENEMY_BOX5;
	public string[] LV2_ENEMY_BOX6;
	public string[] LV2_ENEMY_BOX7;
	public string[] LV2_ENEMY_BOX8;
	public string[] LV2_ENEMY_BOX9;

	public string TAG030="--------------------------------";
	public string[] LV3_ENEMY_BOX1;
	public string[] LV3_ENEMY_BOX2;
	public string[] LV3_ENEMY_BOX3;
	public string[] LV3_ENEMY_BOX4;
	public string[] LV3_ENEMY_BOX5;
	public string[] LV3_ENEMY_BOX6;
	public string[] LV3_ENEMY_BOX7;
	public string[] LV3_ENEMY_BOX8;
	public string[] LV3_ENEMY_BOX9;

	/// <summary>
	/// WriteEnemyPool fills all three pools in Awake with only the non-empty boxes of each level,
	/// and the inline value of Lv3EnemyPool is replaced at that point.
	/// </summary>
	public string[][] Lv1EnemyPool;
	public string[][] Lv2EnemyPool;
	public string[][] Lv3EnemyPool = new string[][]
														{new string[]{"timemage1","healer1","bandit1"}
														,new string[]{"farmer1","archer1","mage1"}
														,new string[]{"mageknight1","masket1","lancer1"}
														,new string[]{"defender1","ninja1","herb1"}
														,new string[]{"kususi1","weapon1","protect1"}
														,new string[]{"army1","dancer1","bishop1"}
														};

	void Awake() {
		// The check only writes Debug.LogError messages, so WriteEnemyPool still runs when the
		// data is incomplete.
		DebugCheckReelCode();
		WriteEnemyPool();
	}

	void DebugCheckReelCode() {
		// Zero means that no level has all three reels with 4 or more symbols.
		if(getReelLevelLength() <=0) {
			Debug.LogError("ReelLengthShort");
		}

		// Each of levels 1 to 3 needs at least one non-empty enemy box, and the same message is
		// logged for whichever level fails.
		if(getEnemyLevelLength(1) <1) {
			Debug.LogError("EnemyLengthShort");
		}

		if(getEnemyLevelLength(2) <1) {
			Debug.LogError("EnemyLengthShort");
		}

		if(getEnemyLevelLength(3) <1) {
			Debug.LogError("EnemyLengthShort");
		}
	}

	public bool getBoss() {
		return Boss;
	}
	
	public int getSlotPrice() {
		return SlotPrice;
	}
	
	
	public int getEncountMax() {
		// Levels are read from 1 up to the count of usable levels, and only the center reel (row
		// 1) of each. Example: if levels 1 and 2 pass the length check, maxlevel is 2. Two
		// "encount" entries on level 1 and one on level 2 then give a result of 3.
		int maxlevel=getReelLevelLength();
		int cnt=0;
		for(int i=0; i<maxlevel; i++) {
			string[] code = getReelListCodes(i+1,1);
			foreach(string cd in code)
				if(cd=="encount")
					cnt++;
		}
		return cnt;
	}
	
	public string[] getReelListCodes(int getLevel, int getRow) {
		//レベルを1以上に補正
		int lv = getLevel;
		// Out-of-range input is clamped rather than rejected: level 0 reads level 1, level 12
		// reads level 9, row -1 reads the left reel and row 5 reads the right reel.
		if(lv < 1)
			lv =1;
		else if(lv > 9)
			lv=9;
		
		//行数を0以上に補正
		int r=getRow;
		if(r <0)
			r=0;
		else if(r >2)
			r=2;
		
		
		
		//リールのコードを返す
		string[] code=null;
		switch(lv) {
		case 1:
			switch(r) {
			case 0: code = LV1_REEL_LEFT;break;
			case 1: code = LV1_REEL_CENTER;break;
			case 2: code = LV1_REEL_RIGHT;break;
			}break;
			
		case 2:
			switch(r) {
			case 0: code = LV2_REEL_LEFT;break;
			case 1: code = LV2_REEL_CENTER;break;
			case 2: code = LV2_REEL_RIGHT;break;
			}break;
			
		case 3:
			switch(r) {
			case 0: code = LV3_REEL_LEFT;break;
			case 1: code = LV3_REEL_CENTER;break;
			case 2: code = LV3_REEL_RIGHT;break;
			}break;

		case 4:
			switch(r) {
			case 0: code = LV4_REEL_LEFT;break;
			case 1: code = LV4_REEL_CENTER;break;
			case 2: code = LV4_REEL_RIGHT;break;
			}break;

		case 5:
			switch(r) {
			case 0: code = LV5_REEL_LEFT;break;
			case 1: code = LV5_REEL_CENTER;break;
			case 2: code = LV5_REEL_RIGHT;break;
			}break;

		case 6:
			switch(r) {
			case 0: code = LV6_REEL_LEFT;break;
			case 1: code = LV6_REEL_CENTER;break;
			case 2: code = LV6_REEL_RIGHT;break;
			}break;

		case 7:
			switch(r) {
			case 0: code = LV7_REEL_LEFT;break;
			case 1: code = LV7_REEL_CENTER;break;
			case 2: code = LV7_REEL_RIGHT;break;
			}break;

		case 8:
			switch(r) {
			case 0: code = LV8_REEL_LEFT;break;
			case 1: code = LV8_REEL_CENTER;break;
			case 2: code = LV8_REEL_RIGHT;break;
			}break;

		case 9:
			switch(r) {
			case 0: code = LV9_REEL_LEFT;break;
			case 1: code = LV9_REEL_CENTER;break;
			case 2: code = LV9_REEL_RIGHT;break;
			}break;
		default:
			switch(r) {
			case 0: code = LV1_REEL_LEFT;break;
			case 1: code = LV1_REEL_CENTER;break;
			case 2: code = LV1_REEL_RIGHT;break;
			}break;
		}

		// The result is the serialized field itself, so writing into the returned array changes
		// the stage data.
		return code;	//リール情報返却
	}
	
	
	//リールのチェック
	public int getReelLevelLength() {
		// The result is a count, not a position. A level with any reel under 4 symbols is skipped,
		// but the levels after it are still counted.
		int cnt=0;
		//LVのリール情報が３つ設定されていれば可に設定
		if(LV1_REEL_CENTER.Length >=4
		    && LV1_REEL_LEFT.Length >=4
		    && LV1_REEL_RIGHT.Length >=4
		  ) cnt++;
		
		if(LV2_REEL_CENTER.Length >=4
		    && LV2_REEL_LEFT.Length >=4
		    && LV2_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV3_REEL_CENTER.Length >=4
		    && LV3_REEL_LEFT.Length >=4
		    && LV3_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV4_REEL_CENTER.Length >=4
		    && LV4_REEL_LEFT.Length >=4
		    && LV4_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV5_REEL_CENTER.Length >=4
		    && LV5_REEL_LEFT.Length >=4
		    && LV5_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV6_REEL_CENTER.Length >=4
		    && LV6_REEL_LEFT.Length >=4
		    && LV6_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV7_REEL_CENTER.Length >=4
		    && LV7_REEL_LEFT.Length >=4
		    && LV7_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV8_REEL_CENTER.Length >=4
		    && LV8_REEL_LEFT.Length >=4
		    && LV8_REEL_RIGHT.Length >=4
		  ) cnt++;

		if(LV9_REEL_CENTER.Length >=4
		    && LV9_REEL_LEFT.Length >=4
		    && LV9_REEL_RIGHT.Length >=4
		  ) cnt++;

		return cnt;
	}

	/*以下プレイヤーの敵ボックスに入る敵キャラファイル名*/
	void WriteEnemyPool() {
		// Each pool starts with nine slots, one for each box field, before the empty boxes are
		// filtered out.
		Lv1EnemyPool = new string[9][];
		Lv2EnemyPool = new string[9][];
		Lv3EnemyPool = new string[9][];

		for(int i=0; i<Lv1EnemyPool.Length; i++) {
			switch(i) {
			case 0: Lv1EnemyPool[i]= LV1_ENEMY_BOX1; break;
			case 1: Lv1EnemyPool[i]= LV1_ENEMY_BOX2; break;
			case 2: Lv1EnemyPool[i]= LV1_ENEMY_BOX3; break;
			case 3: Lv1EnemyPool[i]= LV1_ENEMY_BOX4; break;
			case 4: Lv1EnemyPool[i]= LV1_ENEMY_BOX5; break;
			case 5: Lv1EnemyPool[i]= LV1_ENEMY_BOX6; break;
			case 6: Lv1EnemyPool[i]= LV1_ENEMY_BOX7; break;
			case 7: Lv1EnemyPool[i]= LV1_ENEMY_BOX8; break;
			case 8: Lv1EnemyPool[i]= LV1_ENEMY_BOX9; break;
			}
		}
		//空の箱は入れない
		Lv1EnemyPool = System.Array.FindAll(Lv1EnemyPool, box => box.Length >0);

		for(int i=0; i<Lv2EnemyPool.Length; i++) {
			switch(i) {
			case 0: Lv2EnemyPool[i]= LV2_ENEMY_BOX1; break;
			case 1: Lv2EnemyPool[i]= LV2_ENEMY_BOX2; break;
			case 2: Lv2EnemyPool[i]= LV2_ENEMY_BOX3; break;
			case 3: Lv2EnemyPool[i]= LV2_ENEMY_BOX4; break;
			case 4: Lv2EnemyPool[i]= LV2_ENEMY_BOX5; break;
			case 5: Lv2EnemyPool[i]= LV2_ENEMY_BOX6; break;
			case 6: Lv2EnemyPool[i]= LV2_ENEMY_BOX7; break;
			case 7: Lv2EnemyPool[i]= LV2_ENEMY_BOX8; break;
			case 8: Lv2EnemyPool[i]= LV2_ENEMY_BOX9; break;
			}
		}
		//空の箱は入れない
		Lv2EnemyPool = System.Array.FindAll(Lv2EnemyPool, box => box.Length >0);

		for(int i=0; i<Lv3EnemyPool.Length; i++) {
			switch(i) {
			case 0: Lv3EnemyPool[i]= LV3_ENEMY_BOX1; break;
			case 1: Lv3EnemyPool[i]= LV3_ENEMY_BOX2; break;
			case 2: Lv3EnemyPool[i]= LV3_ENEMY_BOX3; break;
			case 3: Lv3EnemyPool[i]= LV3_ENEMY_BOX4; break;
			case 4: Lv3EnemyPool[i]= LV3_ENEMY_BOX5; break;
			case 5: Lv3EnemyPool[i]= LV3_ENEMY_BOX6; break;
			case 6: Lv3EnemyPool[i]= LV3_ENEMY_BOX7; break;
			case 7: Lv3EnemyPool[i]= LV3_ENEMY_BOX8; break;
			case 8: Lv3EnemyPool[i]= LV3_ENEMY_BOX9; break;
			}
		}
		//空の箱は入れない
		Lv3EnemyPool = System.Array.FindAll(Lv3EnemyPool, box => box.Length >0);
	}

	/// <summary>
	/// Counts the non-empty boxes for levels 1 to 3; any other level returns 0.
	/// </summary>
	int getEnemyLevelLength(int level) {
		int cnt = 0;
		if(level == 1) {
			if(LV1_ENEMY_BOX1.Length >0) cnt++;
			if(LV1_ENEMY_BOX2.Length >0) cnt++;
			if(LV1_ENEMY_BOX3.Length >0) cnt++;
			if(LV1_ENEMY_BOX4.Length >0) cnt++;
			if(LV1_ENEMY_BOX5.Length >0) cnt++;
			if(LV1_ENEMY_BOX6.Length >0) cnt++;
			if(LV1_ENEMY_BOX7.Length >0) cnt++;
			if(LV1_ENEMY_BOX8.Length >0) cnt++;
			if(LV1_ENEMY_BOX9.Length >0) cnt++;
			return cnt;
		} else if(level == 2) {
			if(LV2_ENEMY_BOX1.Length >0) cnt++;
			if(LV2_ENEMY_BOX2.Length >0) cnt++;
			if(LV2_ENEMY_BOX3.Length >0) cnt++;
			if(LV2_ENEMY_BOX4.Length >0) cnt++;
			if(LV2_ENEMY_BOX5.Length >0) cnt++;
			if(LV2_ENEMY_BOX6.Length >0) cnt++;
			if(LV2_ENEMY_BOX7.Length >0) cnt++;
			if(LV2_ENEMY_BOX8.Length >0) cnt++;
			if(LV2_ENEMY_BOX9.Length >0) cnt++;
			return cnt;
		} else if(level == 3) {
			if(LV3_ENEMY_BOX1.Length >0) cnt++;
			if(LV3_ENEMY_BOX2.Length >0) cnt++;
			if(LV3_ENEMY_BOX3.Length >0) cnt++;
			if(LV3_ENEMY_BOX4.Length >0) cnt++;
			if(LV3_ENEMY_BOX5.Length >0) cnt++;
			if(LV3_ENEMY_BOX6.Length >0) cnt++;
			if(LV3_ENEMY_BOX7.Length >0) cnt++;
			if(LV3_ENEMY_BOX8.Length >0) cnt++;
			if(LV3_ENEMY_BOX9.Length >0) cnt++;
			return cnt;
		}
		return 0;
	}



}
