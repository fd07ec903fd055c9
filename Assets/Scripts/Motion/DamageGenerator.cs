/*
 * Spawns popping damage numbers. Each damage value is capped at 999 and split into decimal digits.
 * Each digit gets a clone of DamagePlaneBase, placed with a per-digit offset, textured from
 * NumberTextures and handed to its DamageMotion with a staggered start. Clones are kept in
 * InstanceNumber, one row per damage value and three digit columns. initInstance uses it to
 * destroy the previous batch, and getMotionEnd uses it to poll every live clone. Both CreateDamage
 * overloads clear the previous batch before sizing a new grid.
 */
using UnityEngine;

public class DamageGenerator : MonoBehaviour {


	public float PositionBetweenX = 0.4f;
	public float PositionBetweenZ=0.1f;
	public float PopupDistance = 1f;
	public float PopupTime = 0.1f;
	public float StartBetweenTime = 0.1f;
	public float AfterViewTime = 0.3f;

	public GameObject DamagePlaneBase;
	public float PositionAddX;
	public float PositionAddY;
	public float PositionAddZ;


	public Texture[] NumberTextures;




	//パラメータ管理変数
	private int CreateNum;
	private int CreateCount;

	// インスタンス格納変数	
	private GameObject[,] InstanceNumber;
	



	//単体の出現ポインター
	public void CreateDamage(int getDamage, Vector3 getPosition){
		
		initInstance ();
		
		this.CreateNum = 1;
		this.CreateCount = 0;
		
		this.InstanceNumber = null;
		this.InstanceNumber = null;
		
		// Rows are picked by CreateCount, which stays 0 here, and the three columns hold the
		// digits.
		this.InstanceNumber = new GameObject[this.CreateNum,3];
		
		
		//演出の作成
		CreateDamageSingle (getDamage, getPosition);


	}




	//複数の出現ポインター
	public void CreateDamage(int[] getDamage, Vector3[] getPostion){
		
		//初期化
		initInstance ();
		
		//単数の場合でも配列と同じように処理します
		this.CreateNum = getDamage.Length;
		this.CreateCount = 0;


		//初期化
		this.InstanceNumber = null;
		
		this.InstanceNumber = new GameObject[this.CreateNum,3];
		
		
		// CreateDamageSingle writes row CreateCount, so the counter must advance after each call.
		// getPostion needs at least as many entries as getDamage.
		for (int g = 0; g < CreateNum; g++) {
			//演出の作成
			CreateDamageSingle (getDamage[g], getPostion[g]);
			
			
			
			this.CreateCount ++;
		}
		
		
	}


	//モーション開始関数
	private void CreateDamageSingle(int getDamage, Vector3 getPosition){
		
		
		int beforeNumber = getDamage;
		
		// The cap keeps the digit count at three or fewer, matching the grid's three columns.
		if (beforeNumber > 999) {
			beforeNumber = 999;
		}
		
		
		//数字を配列化しています
		int[] numberArray =getNumArray (beforeNumber);
		
		
		//桁表示します
		for (int g = 0; g < 3; g++) {
			// Columns past the number's length stay null, and initInstance and getMotionEnd skip
			// them. For example, 42 gives [4,2], so column 2 is null.
			if (g < numberArray.Length) {
				
				//インスタンスを作る
				this.InstanceNumber[CreateCount,g] = (GameObject)Instantiate(this.DamagePlaneBase);
				this.InstanceNumber[CreateCount,g].transform.parent = gameObject.transform.parent;	
				
				
				//PopTimePosition値を算出
				float getPosX = getPosition.x+PositionAddX+g*PositionBetweenX;
				float getPosY = getPosition.y+PositionAddY;
				float getPosZ = getPosition.z+PositionAddZ+g*PositionBetweenZ;
				
				Vector3 setPopTimePosition = new Vector3(getPosX,getPosY, getPosZ);
				
				//ポジションをトレース(ダメージナンバーには本来不要)
				this.InstanceNumber[CreateCount,g].transform.position = setPopTimePosition;
				
				
				//対象のイメージを取り込み
				this.InstanceNumber[CreateCount,g].renderer.material.mainTexture = NumberTextures[numberArray[g]];
				
				//制御オブジェクトを取り込み
				float getStart = g*StartBetweenTime;
				// Digit g starts g times StartBetweenTime later, so the digits pop in order. With
				// 0.1, the third digit waits 0.2 seconds.
				DamageMotion mScript = this.InstanceNumber[CreateCount,g].GetComponent<DamageMotion>();

				
				//実行タイミング-------------------------
				
				mScript.setLaunch(setPopTimePosition,this.PopupDistance,this.PopupTime,getStart,AfterViewTime);
				
				

				
				
			} else {
				this.InstanceNumber[CreateCount,g] = null;
			}
			
		}
		
	}



	//数から配列を作る
	private int[] getNumArray(int getNum){
		
		// Digits come from the decimal string, most significant first, so 305 becomes [3,0,5].
		// Each digit indexes NumberTextures directly, so an entry must exist for every digit that
		// appears.
		string sBefore = getNum.ToString();
		
		int[] ret = new int[sBefore.Length];
		
		for (int g = 0; g < ret.Length; g++) {
			ret[g] = int.Parse(sBefore.Substring(g,1));//g文字目から一文字を取り出す
		}
		
		return ret;
		
	}


	public void initInstance(){

		// Destroys every clone of the previous batch and clears the grid. Does nothing when no
		// batch exists.
		if (this.InstanceNumber != null) {
			//前のインスタンスが残っている場合は破壊してます
			for (int one = 0; one < this.InstanceNumber.GetLength(0); one++) {
				for (int two = 0; two < this.InstanceNumber.GetLength(1); two++) {
					if (InstanceNumber[one,two] != null) {
						Destroy(InstanceNumber[one,two]);
					}
				}
			}
			InstanceNumber = null;
		}
	}



	/// <summary>
	/// Returns true when no batch exists or every non-null clone's DamageMotion reports its end.
	/// Clones are not destroyed here; they remain until the next CreateDamage or initInstance call.
	/// </summary>
	public bool getMotionEnd(){
		
		if (InstanceNumber != null) {
			for (int one = 0; one < this.InstanceNumber.GetLength(0); one++) {
				for (int two = 0; two < this.InstanceNumber.GetLength(1); two++) {
					if (InstanceNumber[one,two] != null) {
						DamageMotion mScript = this.InstanceNumber[one,two].GetComponent<DamageMotion>();
						if (!mScript.getMotionEnd()) {
							return false;
						}
						
					}
				}
			}
			
			return true;
		} else {
			return true;
		}



	}



}
