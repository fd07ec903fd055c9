/*
 * Builds a fixed, in-memory table of character stats keyed by a string code, and answers lookups
 * on it. Awake calls AddData once per row, and AddData writes that row's values into many parallel
 * Hashtables that all share the same code as key. Stats that differ between the player side and
 * the enemy side are kept in separate tables, and each getter picks one by its bool argument. The
 * texture getters build a Resources path from the code, and getCharacterInfomation returns
 * description text from its own if/else chain rather than from the tables. Every getter depends on
 * Awake having filled the tables first.
 */
using UnityEngine;
using System.Collections;

public class DatabaseCharacter : MonoBehaviour {
	
	//-----File-----
	private Hashtable ID = new Hashtable();
	private Hashtable NAME = new Hashtable();
	
	/// <summary>
	/// The PLAYER_ tables hold the values returned when a getter is called with isPlayer true.
	/// Values are stored boxed as int, and the getters unbox them with (int).
	/// </summary>
	private Hashtable PLAYER_ATK = new Hashtable(); //Player ATK
	private Hashtable PLAYER_DEF = new Hashtable(); //Player DEF
	private Hashtable PLAYER_MDEF = new Hashtable(); //Player MDEF
	private Hashtable PLAYER_SPD = new Hashtable(); //Player SPD
	private Hashtable PLAYER_CRI = new Hashtable(); //Player CRITIAL
	/// <summary>
	/// Filled from the pSkillUsePer argument. Most rows pass 50 on the player side, against 45 on
	/// the enemy side.
	/// </summary>
	private Hashtable PLAYER_SKILLUSEPER = new Hashtable();
	private Hashtable PLAYER_HPMAX = new Hashtable();
	private Hashtable PLAYER_SPMAX = new Hashtable();
	
	/// <summary>
	/// The ENEMY_ tables mirror the PLAYER_ ones and are read when isPlayer is false. Most rows
	/// give the same ATK, DEF, MDEF, SPD and CRI on both sides but a different HPMAX, SPMAX and
	/// SKILLUSEPER.
	/// </summary>
	private Hashtable ENEMY_ATK = new Hashtable();
	private Hashtable ENEMY_DEF = new Hashtable();
	private Hashtable ENEMY_MDEF = new Hashtable();
	private Hashtable ENEMY_SPD = new Hashtable();
	private Hashtable ENEMY_CRI = new Hashtable();
	private Hashtable ENEMY_SKILLUSEPER = new Hashtable();
	private Hashtable ENEMY_HPMAX = new Hashtable();
	private Hashtable ENEMY_SPMAX = new Hashtable();
	
	/// <summary>
	/// SKILL, HIT and PRICE have no player/enemy split, so one value serves both sides.
	/// </summary>
	private Hashtable SKILL = new Hashtable();
	private Hashtable HIT = new Hashtable();
	private Hashtable PRICE = new Hashtable();
	
	
	
	/// <summary>
	/// Fills every table. A getter that runs before this has run finds empty tables. A repeated
	/// code makes Hashtable.Add throw ArgumentException, which ends Awake at that row, so only the
	/// rows before it stay loaded.
	/// </summary>
	void Awake (){
		
		//-----------------------------KEY_ID_NAME_pATK_pDEF_pMDEF_pSPD_HIT_pCRI_SKILL_pHPMAX_pSPMAX_pSKILLUSEPER====eATK_eDEF_eMDEF_eSPD_eCRI_eHPMAX_eSPMAX_eSKILLUSEPER_PRICE
		
		//-----------------------------------------------------COMMON-----------------------------------------------------------------------
		AddData("healer1",0,"クレリックLv1",				12,12,8,10,95,5,"heal1",90,12,50,12,12,8,10,5,90,5,45,450);
		// Argument order follows AddData's signature and the header comment above. For this row
		// the player side is ATK 18, DEF 18, MDEF 16, SPD 22, HIT 90, CRI 5, skill "heal2", HP
		// 100, SP 12 and SKILLUSEPER 50. The enemy side repeats 18,18,16,22 with CRI 5, then gives
		// HP 120, SP 5 and SKILLUSEPER 45, and the price is 1000.
		AddData("healer2",1,"クレリックLv2",				18,18,16,22,90,5,"heal2",100,12,50,18,18,16,22,5,120,5,45,1000);
		AddData("healer3",2,"クレリックLv3",				24,24,24,34,90,5,"heal3",110,12,50,24,24,24,34,5,135,5,45,3000);
		AddData("healer4",3,"クレリックLv4",				30,30,32,44,90,5,"heal4",120,12,50,30,30,32,44,5,140,5,45,5000);
		// Within each five-level group, the Lv5 row doubles the CRI and SP values of Lv4. Here CRI
		// goes from 5 to 10 and player SP from 12 to 24.
		AddData("healer5",4,"クレリックLv5",				36,36,40,56,90,10,"heal5",130,24,50,36,36,40,56,10,150,5,45,10000);
		
		// The ids are consecutive, so each group of five levels takes five ids in a row (5–9
		// here).
		AddData("timemage1",5,"タイムメイジLv1",			11,11,12,28,95,8,"slow1",80,10,50,11,11,12,28,8,80,10,45,300);
		AddData("timemage2",6,"タイムメイジLv2",			17,17,19,46,90,8,"slow2",90,10,50,17,17,19,46,8,110,10,45,900);
		AddData("timemage3",7,"タイムメイジLv3",			23,23,26,64,90,8,"slow3",100,10,50,23,23,26,64,8,120,10,45,2800);
		AddData("timemage4",8,"タイムメイジLv4",			29,29,33,82,90,8,"slow4",110,10,50,29,29,33,82,8,130,10,45,4800);
		AddData("timemage5",9,"タイムメイジLv5",			35,35,40,100,90,16,"slow5",120,20,50,35,35,40,100,16,145,10,45,9000);
		
		AddData("farmer1",10,"ファーマーLv1",			10,8,4,10,90,8,"farm1",50,10,50,10,8,4,10,8,50,10,45,10);
		AddData("farmer2",11,"ファーマーLv2",			18,20,9,22,90,10,"farm2",130,10,50,18,20,9,22,10,80,10,45,800);
		AddData("farmer3",12,"ファーマーLv3",			24,27,14,34,90,10,"farm3",150,10,50,24,27,14,34,10,90,10,45,2700);
		AddData("farmer4",13,"ファーマーLv4",			30,34,19,44,90,10,"farm4",170,10,50,30,34,19,44,10,100,10,45,4500);
		AddData("farmer5",14,"ファーマーLv5",			36,41,24,56,90,20,"farm5",200,20,50,36,41,24,56,20,100,10,45,8500);
		
		AddData("bandit1",15,"バンディットLv1",	22,3,1,12,85,10,"bash1",80,10,50,22,3,1,12,10,74,5,45,500);
		AddData("bandit2",16,"バンディットLv2",	31,8,6,24,85,10,"bash2",90,10,50,31,8,6,24,10,80,10,45,1300);
		AddData("bandit3",17,"バンディットLv3",	40,13,11,36,85,10,"bash3",100,10,50,40,13,11,36,10,90,10,45,4000);
		AddData("bandit4",18,"バンディットLv4",	49,18,16,48,85,10,"bash4",110,10,50,49,18,16,48,10,100,10,45,8000);
		AddData("bandit5",19,"バンディットLv5",	58,23,21,60,85,20,"bash5",120,20,50,58,23,21,60,20,100,10,45,12000);
		
		AddData("archer1",20,"アーチャーLv1",			18,6,4,12,88,8,"rain1",90,10,50,18,6,4,12,8,90,6,45,400);
		AddData("archer2",21,"アーチャーLv2",			27,11,9,24,90,8,"rain2",100,10,50,27,11,9,24,8,100,6,45,900);
		AddData("archer3",22,"アーチャーLv3",			36,16,14,36,90,8,"rain3",110,10,50,36,16,14,36,8,110,6,45,3000);
		AddData("archer4",23,"アーチャーLv4",			45,21,19,48,90,8,"rain4",120,10,50,45,21,19,48,8,120,6,45,5500);
		AddData("archer5",24,"アーチャーLv5",			54,26,24,60,90,16,"rain5",130,20,50,54,26,24,60,16,130,6,45,11000);
		
		// mage1 differs from the other mage levels. It has HIT 50 instead of 90, player
		// SKILLUSEPER 75 instead of 50, and enemy SKILLUSEPER 70 instead of 45.
		AddData("mage1",25,"メイジLv1",				1,8,30,14,50,2,"burst1",60,20,75,1,8,30,14,2,60,10,70,500);
		AddData("mage2",26,"メイジLv2",				1,13,39,26,90,10,"burst2",70,20,50,1,13,39,26,10,70,10,45,1500);
		AddData("mage3",27,"メイジLv3",				1,18,48,38,90,10,"burst3",80,20,50,1,18,48,38,10,80,10,45,5500);
		AddData("mage4",28,"メイジLv4",				1,23,57,50,90,10,"burst4",90,20,50,1,23,57,50,10,90,10,45,9000);
		AddData("mage5",29,"メイジLv5",				1,28,66,62,90,20,"burst5",100,40,50,1,28,66,62,20,100,10,45,13000);
		
		// Every mageknight level stores the same skill string "enburst", so getSkill gives the
		// same answer across the group.
		AddData("mageknight1",30,"メイジナイトLv1",		14,12,15,12,90,8,"enburst",100,15,50,14,12,15,12,8,100,10,45,500);
		AddData("mageknight2",31,"メイジナイトLv2",		22,18,23,28,90,8,"enburst",110,15,50,22,18,23,28,8,110,10,45,1500);
		AddData("mageknight3",32,"メイジナイトLv3",		30,24,31,44,90,8,"enburst",120,15,50,30,24,31,44,8,120,10,45,5500);
		AddData("mageknight4",33,"メイジナイトLv4",		38,30,39,60,90,8,"enburst",130,15,50,38,30,39,60,8,130,10,45,9000);
		AddData("mageknight5",34,"メイジナイトLv5",		46,36,47,76,90,16,"enburst",140,30,50,46,36,47,76,16,140,10,45,13000);
		
		// The masket rows have the lowest HIT values in the table: 25, and 20 at Lv5.
		AddData("masket1",35,"マスケットLv1",				25,8,2,6,25,10,"eagle",90,10,50,25,8,2,6,10,90,10,45,600);
		AddData("masket2",36,"マスケットLv2",				34,14,7,18,25,10,"eagle",100,10,50,34,14,7,18,10,100,10,45,1200);
		AddData("masket3",37,"マスケットLv3",				43,20,12,30,25,10,"eagle",110,10,50,43,20,12,30,10,110,10,45,3800);
		AddData("masket4",38,"マスケットLv4",				53,26,17,42,25,10,"eagle",115,10,50,53,26,17,42,10,115,10,45,6000);
		AddData("masket5",39,"マスケットLv5",				61,32,21,54,20,20,"eagle",120,20,50,61,32,21,54,20,120,10,45,11000);
		
		AddData("lancer1",40,"ランサーLv1",			14,17,4,10,88,8,"nagi1",110,10,50,14,17,4,10,8,110,10,45,450);
		AddData("lancer2",41,"ランサーLv2",			21,24,6,22,88,8,"nagi2",120,10,50,21,24,6,22,8,120,10,45,900);
		AddData("lancer3",42,"ランサーLv3",			32,36,9,34,88,8,"nagi3",130,10,50,32,36,9,34,8,130,10,45,2800);
		// From Lv4 on, the lancer enemy ATK/DEF values are higher than the player ones. Here
		// getAtk("lancer4", true) gives 38 and getAtk("lancer4", false) gives 48.
		AddData("lancer4",43,"ランサーLv4",			38,43,15,44,88,8,"nagi4",140,10,50,48,54,15,44,8,140,10,45,4800);
		AddData("lancer5",44,"ランサーLv5",			45,48,24,56,88,16,"nagi5",150,20,50,72,81,24,56,16,150,10,45,9000);
		
		// The skill is stored as the literal string "none", so getSkill returns that string, not
		// null.
		AddData("defender1",45,"ディフェンダーLv1",			11,21,2,7,75,3,"none",110,10,50,11,21,2,7,3,80,10,45,400);
		AddData("defender2",46,"ディフェンダーLv2",			16,30,7,17,75,3,"none",120,10,50,16,30,7,17,3,90,10,45,900);
		AddData("defender3",47,"ディフェンダーLv3",			21,39,12,27,75,3,"none",130,10,50,21,39,12,27,3,100,10,45,2800);
		AddData("defender4",48,"ディフェンダーLv4",			26,48,17,37,75,3,"none",140,10,50,26,48,17,37,3,110,10,45,4800);
		AddData("defender5",49,"ディフェンダーLv5",			31,57,22,47,75,6,"none",150,20,50,31,57,22,47,6,120,10,45,9000);
		
		AddData("ninja1",50,"ニンジャLv1",			13,10,12,32,98,12,"assasin",70,10,50,13,10,12,32,12,70,10,45,600);
		AddData("ninja2",51,"ニンジャLv2",			19,15,20,50,98,12,"assasin",80,10,50,19,15,20,50,12,80,10,45,2000);
		AddData("ninja3",52,"ニンジャLv3",			25,20,28,68,98,12,"assasin",90,10,50,25,20,28,68,12,90,10,45,6000);
		AddData("ninja4",53,"ニンジャLv4",			31,25,36,86,98,12,"assasin",100,10,50,31,25,36,86,12,100,10,45,9000);
		AddData("ninja5",54,"ニンジャLv5",			37,30,44,104,98,24,"assasin",110,20,50,37,30,44,104,24,110,10,45,20000);
		
		AddData("herb1",55,"ハーブしLv1",		10,10,8,12,85,5,"etel1",80,10,50,10,10,8,12,5,80,10,45,500);
		AddData("herb2",56,"ハーブしLv2",		16,16,14,24,85,5,"etel2",90,10,50,16,16,14,24,5,90,10,45,1500);
		AddData("herb3",57,"ハーブしLv3",		22,22,20,36,85,5,"etel3",100,10,50,22,22,20,36,5,100,10,45,5500);
		AddData("herb4",58,"ハーブしLv4",		28,28,26,48,85,5,"etel4",110,10,50,28,28,26,48,5,110,10,45,9000);
		AddData("herb5",59,"ハーブしLv5",		34,34,32,60,85,10,"etel5",120,20,50,34,34,32,60,10,120,10,45,13000);
		
		AddData("kususi1",60,"くすしLv1",		12,12,8,12,85,5,"potion1",80,10,50,12,12,8,12,5,80,10,45,500);
		AddData("kususi2",61,"くすしLv2",		18,18,14,18,85,5,"potion2",90,10,50,18,18,14,18,5,90,10,45,1500);
		AddData("kususi3",62,"くすしLv3",		24,24,20,27,85,5,"potion3",100,10,50,24,24,20,27,5,100,10,45,5500);
		AddData("kususi4",63,"くすしLv4",		30,30,26,40,85,5,"potion4",110,10,50,30,30,26,40,5,110,10,45,9000);
		AddData("kususi5",64,"くすしLv5",		36,36,32,60,85,10,"potion5",120,20,50,36,36,32,60,10,120,10,45,13000);
		
		AddData("weapon1",65,"ぶきやLv1",		14,10,8,12,85,5,"weapon1",80,10,50,14,10,8,12,5,80,10,45,500);
		AddData("weapon2",66,"ぶきやLv2",		23,15,12,18,85,5,"weapon2",90,10,50,23,15,12,18,5,90,10,45,1500);
		AddData("weapon3",67,"ぶきやLv3",		32,20,18,27,85,5,"weapon3",100,10,50,32,20,18,27,5,100,10,45,5500);
		AddData("weapon4",68,"ぶきやLv4",		41,25,27,40,85,5,"weapon4",110,10,50,41,25,27,40,5,110,10,45,9000);
		AddData("weapon5",69,"ぶきやLv5",		50,30,34,60,85,10,"weapon5",120,20,50,50,30,34,60,10,120,10,45,13000);
		
		AddData("protect1",70,"ぼうぐやLv1",		10,14,12,12,85,5,"defence1",80,10,50,10,14,12,12,5,80,10,45,500);
		AddData("protect2",71,"ぼうぐやLv2",		15,23,18,18,85,5,"defence2",90,10,50,15,23,18,18,5,90,10,45,1500);
		AddData("protect3",72,"ぼうぐやLv3",		20,32,24,27,85,5,"defence3",100,10,50,20,32,24,27,5,100,10,45,5500);
		AddData("protect4",73,"ぼうぐやLv4",		25,41,30,40,85,5,"defence4",110,10,50,25,41,30,40,5,110,10,45,9000);
		AddData("protect5",74,"ぼうぐやLv5",		30,50,36,60,85,10,"defence5",120,20,50,30,50,36,60,10,120,10,45,13000);
		
		AddData("army1",75,"ようへいLv1",		17,17,4,15,90,9,"provoc1",100,10,50,17,17,4,15,9,120,10,45,450);
		AddData("army2",76,"ようへいLv2",		26,26,9,31,90,9,"provoc2",125,10,50,26,26,9,31,9,125,10,45,1500);
		AddData("army3",77,"ようへいLv3",		35,35,13,47,90,9,"provoc3",130,10,50,35,35,13,47,9,130,10,45,5500);
		AddData("army4",78,"ようへいLv4",		44,44,18,63,90,9,"provoc4",135,10,50,44,44,18,63,9,135,10,45,9000);
		AddData("army5",79,"ようへいLv5",		53,53,23,79,90,18,"provoc5",140,20,50,53,53,23,79,18,140,10,45,13000);
		
		AddData("dancer1",80,"ダンサーLv1",		14,12,16,20,95,7,"step",90,10,50,14,12,16,20,7,90,10,45,600);
		AddData("dancer2",81,"ダンサーLv2",		20,18,22,38,95,7,"step",95,10,50,20,18,22,38,7,95,10,45,900);
		AddData("dancer3",82,"ダンサーLv3",		26,24,28,56,95,7,"step",100,10,50,26,24,28,56,7,100,10,45,2800);
		AddData("dancer4",83,"ダンサーLv4",		32,30,34,74,95,7,"step",110,10,50,32,30,34,74,7,110,10,45,4800);
		AddData("dancer5",84,"ダンサーLv5",		38,36,40,92,95,14,"step",120,20,50,38,36,40,92,14,120,10,45,9000);
		
		AddData("priest1",85,"プリーストLv1",		2,8,32,15,65,6,"cure1",60,20,50,2,8,32,15,6,60,6,45,700);
		AddData("priest2",86,"プリーストLv2",		2,14,41,27,65,6,"cure2",70,10,50,2,14,41,27,6,70,6,45,2000);
		AddData("priest3",87,"プリーストLv3",		2,20,50,39,65,6,"cure3",80,10,50,2,20,50,39,6,80,6,45,6000);
		AddData("priest4",88,"プリーストLv4",		2,26,59,51,65,6,"cure4",90,10,50,2,26,59,51,6,90,6,45,9000);
		AddData("priest5",89,"プリーストLv5",		2,32,68,63,65,12,"cure5",100,20,50,2,32,68,63,12,100,6,45,20000);
		
		AddData("bishop1",90,"ビショップLv1",		12,12,20,13,85,6,"reza1",90,20,50,12,12,20,13,6,90,5,45,750);
		AddData("bishop2",91,"ビショップLv2",		18,18,29,25,85,6,"reza2",95,10,50,18,18,29,25,6,95,5,45,2000);
		AddData("bishop3",92,"ビショップLv3",		24,24,38,37,85,6,"reza3",100,10,50,24,24,38,37,6,100,5,45,6000);
		AddData("bishop4",93,"ビショップLv4",		30,30,47,49,85,6,"reza4",105,10,50,30,30,47,49,6,105,5,45,9000);
		AddData("bishop5",94,"ビショップLv5",		36,36,56,61,85,12,"reza5",110,20,50,36,36,56,61,12,110,5,45,20000);
		
		// samurai1 is the only row in this group with enemy SKILLUSEPER 25 instead of 45.
		AddData("samurai1",95,"サムライLv1",		17,9,4,14,90,8,"haisui",90,10,50,17,9,4,14,8,110,5,25,1000);
		AddData("samurai2",96,"サムライLv2",		25,15,9,30,90,8,"haisui",95,10,50,25,15,9,30,8,120,10,45,2000);
		AddData("samurai3",97,"サムライLv3",		33,21,13,46,90,8,"haisui",100,10,50,33,21,13,46,8,130,10,45,6000);
		AddData("samurai4",98,"サムライLv4",		41,27,18,62,90,8,"haisui",105,10,50,41,27,18,62,8,135,10,45,9000);
		AddData("samurai5",99,"サムライLv5",		49,33,23,78,90,16,"haisui",110,20,50,49,33,23,78,16,140,10,45,20000);
		
		//-------------------------------------BOSS----------------------
		AddData("bandithead",100,"バンディットヘッド",		41,14,12,55,90,2,"bash2",130,15,45,41,14,12,55,2,450,99,50,1000);
		// The rows from id 100 on reuse skill strings already given to the level rows, such as
		// "bash1" here.
		AddData("excuter",101,"エグゼキュータ",				16,10,2,12,85,5,"bash1",90,5,25,16,10,2,12,5,90,10,50,5000);
		AddData("hipriest",102,"ハイプリースト",				32,30,60,45,95,2,"cure4",120,35,50,32,30,60,45,2,300,12,50,18000);
		AddData("officer",103,"オフィサー",				50,45,45,60,85,2,"eagle",250,30,50,50,45,45,60,3,999,99,50,50000);
		AddData("camereon",104,"カメレオン",				20,60,60,60,99,1,"burst5",200,99,80,20,60,60,60,1,800,99,50,50000);
		// shimina and shiminb carry identical values under two codes. The keys must differ because
		// Hashtable.Add rejects duplicates, and getCharacterInfomation gives both of them one
		// text.
		AddData("shimina",105,"しみん",				2,2,2,2,80,1,"farm5",10,20,50,2,2,2,2,1,10,5,50,3000);
		AddData("shiminb",106,"しみん",				2,2,2,2,80,1,"farm5",10,20,50,2,2,2,2,1,10,5,50,3000);
		// The enemy side here is lower than the player side, with ATK/DEF/MDEF of 77 against 120.
		AddData("kuroko",107,"くろこ",				120,120,120,99,99,15,"assasin",30,5,80,77,77,77,99,15,30,5,80,99999);
		// The enemy side raises DEF from 80 to 128 and HPMAX to 999 against the player's 500.
		AddData("robesu",108,"ギロチン",				128,80,80,89,99,5,"bash5",500,99,75,128,128,80,99,5,999,99,50,99999);
	}
	
	//----------------GET PLAYER DATA-------------------
	public Texture getTexStand(string code) {
		// Builds a path of the form "CharacterTexture/" + code + "_stand", so "healer1" loads
		// "CharacterTexture/healer1_stand". Resources.Load returns null when no asset exists at
		// that path, and the cast keeps that null, so callers get null for a missing image.
		return (Texture)Resources.Load("CharacterTexture/" + code + "_stand");
	}
	/// <summary>
	/// Same scheme as getTexStand, with the "_action" suffix.
	/// </summary>
	public Texture getTexAction(string code) {
		return (Texture)Resources.Load("CharacterTexture/" + code + "_action");
	}
	/// <summary>
	/// Same scheme, with the "_death" suffix.
	/// </summary>
	public Texture getTexDeath(string code) {
		return (Texture)Resources.Load("CharacterTexture/" + code + "_death");
	}
	/// <summary>
	/// The Hashtable indexer returns null for a code that was never added, and unboxing that null
	/// to int throws a NullReferenceException. Every int getter below behaves the same way.
	/// </summary>
	public int getID(string code) {
		return (int)ID[code];
	}
	/// <summary>
	/// Unlike the int getters, an unknown code gives null here instead of an exception.
	/// </summary>
	public string getName(string code) {
		return (string)NAME[code];
	}
	/// <summary>
	/// Returns the stored skill string for the code. Rows such as the defender ones store "none"
	/// here.
	/// </summary>
	public string getSkill(string code) {
		return (string)SKILL[code];
	}
	/// <summary>
	/// HIT has one value per code, used for both sides.
	/// </summary>
	public int getHit(string code) {
		return (int)HIT[code];
	}
	/// <summary>
	/// Reads the last AddData argument. For "healer1" this is 450.
	/// </summary>
	public int getPrice(string code) {
		return (int)PRICE[code];
	}
	/// <summary>
	/// isPlayer chooses between the two tables. For "lancer5", true gives 45 and false gives 72.
	/// </summary>
	public int getAtk(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_ATK[code];
		return (int)ENEMY_ATK[code];
	}
	public int getDef(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_DEF[code];
		return (int)ENEMY_DEF[code];
	}
	public int getMDef(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_MDEF[code];
		return (int)ENEMY_MDEF[code];
	}
	/// <summary>
	/// Follows the same pattern. For "ninja5", both sides return 104.
	/// </summary>
	public int getSpd(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_SPD[code];
		return (int)ENEMY_SPD[code];
	}
	public int getCri(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_CRI[code];
		return (int)ENEMY_CRI[code];
	}
	public int getSkillUsePer(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_SKILLUSEPER[code];
		return (int)ENEMY_SKILLUSEPER[code];
	}
	/// <summary>
	/// For "healer1", true returns 90 and false returns 5.
	/// </summary>
	public int getHpMax(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_HPMAX[code];
		return (int)ENEMY_HPMAX[code];
	}
	/// <summary>
	/// For "healer1", true returns 12 and false returns 5, since the player and enemy SP columns
	/// differ in most rows.
	/// </summary>
	public int getSpMax(string code,bool isPlayer)
	{
		if(isPlayer)return (int)PLAYER_SPMAX[code];
		return (int)ENEMY_SPMAX[code];
	}
	
	/// <summary>
	/// Adds one code to all nineteen tables. The code must be non-null and not already present,
	/// because Hashtable.Add throws otherwise. ID is written first, so a rejected code leaves every
	/// table unchanged for that row. The values must stay int, since the getters unbox them with
	/// (int) and a different boxed type would throw InvalidCastException.
	/// </summary>
	private void AddData(string code, int id, string name, int pAtk,int pDef, int pMdef, int pSpd, int hit, int pCri, string skill,int pHp,int pSp,int pSkillUsePer, int eAtk,int eDef, int eMdef, int eSpd, int eCri,int eHp,int eSp,int eSkillUsePer, int price) {
		ID.Add(code, id); //ID = File IDを格納
		NAME.Add(code, name); //NAME = Nameを格納
		
		// SKILL, HIT and PRICE come from the shared arguments, so they are filled once per code.
		SKILL.Add(code,skill);
		HIT.Add(code,hit);
		PRICE.Add(code,price);
		
		// pHp, pSp and pSkillUsePer arrive after skill in the argument list, but they are stored
		// the same way as the other player stats.
		PLAYER_ATK.Add(code,pAtk);
		PLAYER_DEF.Add(code,pDef);
		PLAYER_MDEF.Add(code,pMdef);
		PLAYER_SPD.Add(code,pSpd);
		PLAYER_CRI.Add(code,pCri);
		PLAYER_HPMAX.Add(code,pHp);
		PLAYER_SPMAX.Add(code,pSp);
		PLAYER_SKILLUSEPER.Add(code,pSkillUsePer);
		
		// Each enemy table is filled from the matching e-prefixed argument. An argument swapped at
		// the call site is stored as it is, with no check.
		ENEMY_ATK.Add(code,eAtk);
		ENEMY_DEF.Add(code,eDef);
		ENEMY_MDEF.Add(code,eMdef);
		ENEMY_SPD.Add(code,eSpd);
		ENEMY_CRI.Add(code,eCri);
		ENEMY_HPMAX.Add(code,eHp);
		ENEMY_SPMAX.Add(code,eSp);
		ENEMY_SKILLUSEPER.Add(code,eSkillUsePer);
	}
	
	
	
	
	/// <summary>
	/// Text is chosen by comparing the code against explicit string lists, not by reading any
	/// table. A code added in Awake without a matching branch here gets the empty string. The
	/// returned text uses "\n" for line breaks. Comparing with == also works when the code is null,
	/// which falls through to the empty string.
	/// </summary>
	public string getCharacterInfomation(string code) {
		// Each five-level group lists all five codes by hand, so a sixth level code would not
		// match this branch.
		if(code == "bandit1" || code == "bandit2" || code == "bandit3" || code == "bandit4" || code == "bandit5") {
			return "トップクラスこうげきをほこるアタ\nッカー\n\nでも　ぼうぎょはペラペラ\nだってハダカだし\n";
		}else if(code == "healer1" || code == "healer2" || code == "healer3" || code == "healer4" || code == "healer5") {
			return "みかたをかいふくできるサポーター\nそこそこの　こうげき　と　ぼうぎょ\nょ　で　あんていしたかつやく\nパーティにひとりはほしいナイスな\nやつ\nとりあえずまよったらいれとこう";
		}else if(code == "timemage1" || code == "timemage2" || code == "timemage3" || code == "timemage4" || code == "timemage5") {
			return "スロットをあやつるサポーター\nせんとう　は　イマイチだがすばや\nさがたかい　じつはこのゲーム　\nすばやさが　じゅうようなんです\nいがいと　べんりですよ　コイツ";
		}else if(code == "farmer1" || code == "farmer2" || code == "farmer3" || code == "farmer4" || code == "farmer5") {
			return "Lv1は　はやくこうかんしたい\nLvがあがるとディフェンダーと\nしても　かつやくできる\nまた　ゆいいつゴールドを　かく\nとく　できる　スキルをもつ\nこれ かなりじゅうようです\nレッツ　さくしゅ";
		}else if(code == "archer1" || code == "archer2" || code == "archer3" || code == "archer4" || code == "archer5") {
			return "こうげきがたかくスキルでぜんたい\nをこうげきできるアタッカー\nあいての　いやなアタッカーは\nいちげきさ\nじみだけど　しっかりしごとします";
		}else if(code == "mage1" || code == "mage2" || code == "mage3" || code == "mage4" || code == "mage5") {
			return "こうげき・ぼうぎょ　ともに\nダメダメだけど　スキルでまほう\nこうげきができる\nてきのディフェンダーがみるみる\nとけていくのはキブンソウカイ";
		}else if(code == "mageknight1" || code == "mageknight2" || code == "mageknight3" || code == "mageknight4" || code == "mageknight5") {
			return "こうげき　も　ぼうぎょ　も　たかい\nかなりの　ゆうとうせい\nさらにスキルでまほうもできちゃう\nまさにオールラウンダー\nハッキリいってつよいです";
		}else if(code == "masket1" || code == "masket2" || code == "masket3" || code == "masket4" || code == "masket5") {
			return "さいこうの　こうげき　と　\nさいていの　めいちゅうの　ロマン\nキャラ　スキルによって\nあるていどは　めいちゅうをカバー\nすることができる\nいっぱつや　な　あなたに";
		}else if(code == "lancer1" || code == "lancer2" || code == "lancer3" || code == "lancer4" || code == "lancer5") {
			return "ぼうぎょが　たかめの\nディフェンダー　こうげきも\nそこそこあってスキルでぜんたい\nこうげきもできる\nかなり　ばんのうです オススメ";
		}else if(code == "defender1" || code == "defender2" || code == "defender3" || code == "defender4" || code == "defender5") {
			return "さいこうの　ぼうぎょをもつ\nディフェンダー\nまえに　おけば　てっぺき　で\nスキルを　もたないあたりも\nシブかっこいい\nただし　まほうで　かんたんに\nオちます　そんなもんです";
		}else if(code == "ninja1" || code == "ninja2" || code == "ninja3" || code == "ninja4" || code == "ninja5") {
			return "さいこうのすばやさをもつ\nスキルは　ひっちゅうクリティカル\nという　ちょうべんりスキル\nたいていのゲームでニンジャは\nチートきゅうだが　ごたぶんにもれ\nず　ということで\nすばやさ　いがいは　ひくい";
		}else if(code == "herb1" || code == "herb2" || code == "herb3" || code == "herb4" || code == "herb5") {
			return "SPをかいふくするエーテルを\nスロットについかするサポーター\nくみあわせでは　きょうりょくな\nこうかを　はっきする\nつかいどころが　むずかしい\nじょうきゅうしゃ　むけです";
		}else if(code == "kususi1" || code == "kususi2" || code == "kususi3" || code == "kususi4" || code == "kususi5") {
			return "あたまのはっぱでコウゴウセイして\nスロットにポーションをついかする\nサポーター\nかいふく　もくてきで　つかうも\nエンカウントよけでもつかえる\nせんとうりょくは　ひくめ";
		}else if(code == "weapon1" || code == "weapon2" || code == "weapon3" || code == "weapon4" || code == "weapon5") {
			return "スロットに　ぶきやをついかする\nサポーター\nパーティのこうげきを　そこあげ\nできる　たのもしいキャラ\nこうげきも　たかめなのでアタッカ\nーとしても　きたいできる\nこいつけっこうつよいですよ";
		}else if(code == "protect1" || code == "protect2" || code == "protect3" || code == "protect4" || code == "protect5") {
			return "スロットに　ぼうぐやをついかする\nサポーター\nパーティのぼうぎょを　そこあげ\nできる　すてきなキャラ\nぼうぎょも　たかめなのでディフェ\nンダーとしても　きたいできる\nこいつけっこうたよりになりますよ";
		}else if(code == "army1" || code == "army2" || code == "army3" || code == "army4" || code == "army5") {
			return "こうげき　ぼうぎょがトップクラス\nようへいは　からだがしほん\nただしスキルがエンカウントを　\nついか　するという わけのわから\nないスキル\nギャンブラーなあなたに";
		}else if(code == "dancer1" || code == "dancer2" || code == "dancer3" || code == "dancer4" || code == "dancer5") {
			return "きけんをさっちできるサポーター\nこうげき　すばやさが　たかめなの\nで　アタッカーとしても　いけるが\nそこまで　きたいはできない\nでもいるとかなり　あんしん";
		}else if(code == "priest1" || code == "priest2" || code == "priest3" || code == "priest4" || code == "priest5") {
			return "みかたぜんいんを　かいふくできる\nサポーター\nこうげき　ぼうぎょともにダメダメ\nでも　まほうぼうぎょは　さいこう\nぜんたいこうげきを　けいげん　で\nきる　いやしけいキャラ";
		}else if(code == "bishop1" || code == "bishop2" || code == "bishop3" || code == "bishop4" || code == "bishop5") {
			return "きぜつをかいふくできるサポーター\nせんとうもバランスよくこなすので\nけっこうなんでもできます\nこのキャラさえのこっていれば\nワンチャンあるで";
		}else if(code == "samurai1" || code == "samurai2" || code == "samurai3" || code == "samurai4" || code == "samurai5") {
			return "じょうきょうによって　こうげきが\nかわる　ムラっけアタッカー\nかなりあつかいにくい　じょうきゅ\nうしゃむけだが あつかいこなせば\nそれなりにつよい\nギリギリなあなたに";
		}else if(code == "bandithead") {
			return "バンディットをまとめているかしら\nフツーのバンディットとは\nひとあじちがうぜ\nけどやっぱりぼうぎょはぺらぺら";
		}else if(code == "excuter") {
			return "しょけいにん\nまぁ　このひとに　つみは\nないのだけれど";
		}else if(code == "hipriest") {
			return "しゅぎょうちゅう　にでくわして\nしまったフコウなシンプ\nじんせいは　むじょうなり";
		}else if(code == "officer") {
			return "しきかん\nどうらんのさなか　どっちのはばつ\nにつけば　しゅっせできるか　かん\nがえていたが　ゆめときえる";
		}else if(code == "camereon") {
			return "したたかに　らんせを　いきぬく\nながいものには　まかれないとね\nしゅみは　わるだくみ";
		}else if(code == "shimina" || code == "shiminb") {
			return "けっきょく　わりを　くうのは\nいつもゼンリョウなシミンなのだ";
		}else if(code == "kuroko") {
			return "うしろで　おんがくを　ならしたり\nついたてを　はりかえたりしてくれ\nている くろこさん\nいつもありがとうございます";
		}else if(code == "robesu") {
			return "ミドリのグラサンがおにあいの\nギロチンマスター\nカンゼンクリアです\nThank you for\nplaying!";
		}else{
			return "";
		}
	}
}
