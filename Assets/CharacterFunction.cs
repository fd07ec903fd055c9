/*
 * Battle helpers for one character that read and write stats through the CharacterAccesser on the
 * same GameObject, fetched once in Awake. getIsDead and the hit and critical rolls use only that
 * component. The skill checks also look up the DatabaseSkill on the object tagged "DbSkill" for
 * the skill's element and SP cost. ParameterInitFromDB fills the character from the
 * DatabaseCharacter on the object tagged "DbChara".
 */
using UnityEngine;

public class CharacterFunction : MonoBehaviour {
	
	private bool isPlayer;

	private CharacterAccesser	AcsComp;
	
	void Awake(){
		
		AcsComp = (CharacterAccesser)gameObject.GetComponent("CharacterAccesser");
	}
	
	//このキャラはHPが0以下かどうかをチェックする関数
	public bool getIsDead(){
		//自身の値がゼロ以下ならTrue
		if(AcsComp.getHP() <= 0){
			return true;
		}
		return false;
	}
	
	//攻撃がこのキャラに当たるかどうかを返す
	public bool SycoloFromHit(){
		int num;
		// The integer Random.Range excludes its upper bound, so num runs from 0 to 99 and HIT 70
		// succeeds 70 times in 100. Because setHit keeps HIT within 1 to 255, any HIT of 100 or
		// more always hits.
		num = Random.Range(0, 100);
		
		if(num < AcsComp.getHit()){
			return true;
		}
		
		return false;
	}
	
	//キャラクリティカルの確率を計算する
	public bool SycoloFormCitical()
	{
		int num = Random.Range(0, 100);
		
		// CRI is stored unclamped, so a CRI of 0 or less never crits and 100 or more always does.
		if(num < AcsComp.getCri()){
			return true;
		}
		
		return false;
	}
	
	//このキャラ自身が戦闘時スキルを使用可能かどうかを返す
	public bool DoBattleSkill()
	{
		DatabaseSkill Db = (DatabaseSkill)GameObject.FindGameObjectWithTag("DbSkill").GetComponent("DatabaseSkill");
		string	element;
		element = Db.getElement(AcsComp.getSkillCode());
		
		string	code = AcsComp.getSkillCode();
		// The skill code must be registered in DatabaseSkill, because getSp unboxes its lookup.
		// The "none" skill costs 0 and has an empty element, so it ends at false.
		int		needSp = Db.getSp(code);
		int		curSp = AcsComp.getSP();
		
		//必要SPが足りていなかったらfalseを返す
		if(needSp > curSp){
			return false;
		}
		
		//戦闘属性ならTrue
		if(element == "戦闘"){
			return true;
		
		//回復属性ならTrue
		} else if(element == "回復"){
			return true;
		}
		
		return false;
	}
	
	//戦闘スキルの使用確率
	public bool BattleSkillSycolo()
	{
		DatabaseSkill Db = (DatabaseSkill)GameObject.FindGameObjectWithTag("DbSkill").GetComponent("DatabaseSkill");
		string	element;
		element = Db.getElement(AcsComp.getSkillCode());
		
		string	code = AcsComp.getSkillCode(); 
		int		needSp = Db.getSp(code);
		int		curSp = AcsComp.getSP();
		
		//必要SPが足りていなかったらfalseを返す
		if(needSp > curSp){
			return false;
		}
		
		//戦闘属性なら使否判定
		if(element == "戦闘"){
			int per = AcsComp.getSkillUsePer();
			int num = Random.Range(0, 100);
			//数字が確率内だったらTrue
			if(num < per){
				return true;
			}
			
		} else {
			return false;
		}
		
		return false;
	}
	
	
	//DBから呼んでこのキャラクリエイトパラメータを読み込む関数
	public void ParameterInitFromDB(string code, bool isPlayer, bool isBoss)
	{
		Debug.Log("CREATE CODE : " + code);
		
		AcsComp.setCode(code);
		AcsComp.setPlayer(isPlayer);
		AcsComp.setBoss(isBoss);
		
		GameObject TagDbChara = GameObject.FindGameObjectWithTag("DbChara");
		DatabaseCharacter	DbCharaComp = (DatabaseCharacter)TagDbChara.GetComponent("DatabaseCharacter");
		
		AcsComp.setName(		DbCharaComp.getName(code)						);
		AcsComp.setAtk(			DbCharaComp.getAtk(code, isPlayer)				);
		AcsComp.setSpd(			DbCharaComp.getSpd(code, isPlayer)				);
		AcsComp.setHit(			DbCharaComp.getHit(code)						);
		AcsComp.setCri(			DbCharaComp.getCri(code, isPlayer)				);
		AcsComp.setSkillCode(	DbCharaComp.getSkill(code)						);
		AcsComp.setHpMax(		DbCharaComp.getHpMax(code, isPlayer)			);
		AcsComp.setSpMax(		DbCharaComp.getSpMax(code, isPlayer)			);
		// HP and SP come after their maxima because setHP and setSP clamp to the stored HPMAX and
		// SPMAX; set earlier, they would clamp to the previous maxima.
		AcsComp.setHP(			AcsComp.getHpMax()								);
		AcsComp.setSP(			AcsComp.getSpMax()								);
		AcsComp.setSkillUsePer(	DbCharaComp.getSkillUsePer(code, isPlayer)		);
		AcsComp.setTextureAction(DbCharaComp.getTexAction(code)					);
		AcsComp.setTextureDeath(DbCharaComp.getTexDeath(code)					);
		AcsComp.setTextureStand(DbCharaComp.getTexStand(code)					);
		AcsComp.setDef(			DbCharaComp.getDef(code, isPlayer)				);
		AcsComp.setMDef(		DbCharaComp.getMDef(code, isPlayer)				);
	}
}
