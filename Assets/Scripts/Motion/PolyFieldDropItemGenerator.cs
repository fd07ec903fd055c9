/*
 * Spawns a number of field items from ItemBase, spread between two pin objects, and makes each
 * fall and bounce in turn through its MotionFieldItemFall. CreateFieldItem first destroys earlier
 * items. It then instantiates the new ones at GroundY plus ItemDropDistance, launches each with a
 * delay of LaunchTimeBetween times its index, and gives every item's front and back planes the
 * texture DatabaseFieldItem returns for the code. getItemMotionEnd polls each item.
 */
using UnityEngine;

public class PolyFieldDropItemGenerator : MonoBehaviour {

	public float GroundY;

	public float ItemDropDistance;//落下距離
	public float ItemBoundDistance;//バウンド距離

	public float ItemDropTime;//落下時間
	public float ItemBoundTime;//バウンド時間

	public float LaunchTimeBetween;//落下タイミング間隔

	//出現位置
	public GameObject CreateBasePin1;
	public GameObject CreateBasePin2;

	//ベース
	public GameObject ItemBase;

	//アイテム配列(単体の場合でも[0]で扱う)
	private GameObject[] InstanceItem;

	
	/// <summary>
	/// Nulling the array makes getItemMotionEnd report true until new items are made.
	/// </summary>
	public void DestroyAllItem(){
		if (InstanceItem != null) {
			for(int g = 0 ; g < InstanceItem.Length; g++){
				if(InstanceItem[g] != null){
					Destroy(InstanceItem[g]);
				}
			}
			InstanceItem = null;
		}
	}

	//アイテムをインスタンスで生成する(初期化処理)
	private void CreateItemByNewInstantiate(){
		float[] pX =  getXList(InstanceItem.Length);
		float[] pZ = getZList(InstanceItem.Length);
		
		for (int g = 0; g < InstanceItem.Length ; g++) {

			float setX = pX[g];
			float setZ = pZ[g];
			float setY = GroundY+ItemDropDistance;

			Vector3 instPos = new Vector3(setX, setY,setZ);
			Quaternion instRot =  Quaternion.Euler(0,0,0);
			InstanceItem[g] = (GameObject)Instantiate(this.ItemBase,instPos,instRot);
			// Clones go under ItemBase's parent, not under this object's parent.
			InstanceItem[g].transform.parent = ItemBase.transform.parent;

		}
	}
	private void CreateFieldItemBySetTexture(string fieldItemCode){
		DatabaseFieldItem dbfi = GameObject.FindGameObjectWithTag("DbFieldItem").GetComponent<DatabaseFieldItem>();
		Texture getTex = dbfi.getTexture(fieldItemCode);
		// A missing texture destroys the items already instantiated and launched.
		if (getTex == null) {
			Debug.LogError("try Catch");
			DestroyAllItem();
			return;
		}
		for (int g = 0; g <InstanceItem.Length ; g++) {
			PolyPlaneClip mc = InstanceItem[g].GetComponent<PolyPlaneClip>();//FrontBackプレーン
			mc.Front.renderer.material.mainTexture = getTex;
			mc.Back.renderer.material.mainTexture = getTex;
			
		}
	}

	private void CreateItemByLaunchMotion(){


		//アイテム全体にモーションを設定します
		for (int g = 0; g < InstanceItem.Length ; g++) {
			MotionFieldItemFall mClass = InstanceItem[g].GetComponent<MotionFieldItemFall>();
			// Item g waits LaunchTimeBetween times g. With 0.2, three items start at 0, 0.2 and
			// 0.4 seconds.
			mClass.setLaunch(GroundY,ItemDropDistance,ItemBoundDistance,ItemDropTime,ItemBoundTime,LaunchTimeBetween * g);
		}

	}


	//フィールドアイテム出現コマンド ------------------------------
	public void CreateFieldItem(int getCreateNum, string fieldItemCode){
		// The order is instantiate, then launch, then texture, and all three steps iterate
		// InstanceItem. A count of 0 creates no items, and getItemMotionEnd returns true at once.
		DestroyAllItem ();

		//配列のインスタンス生成
		InstanceItem = new GameObject[getCreateNum];//出現数



		//インスタンスの複製出現
		CreateItemByNewInstantiate ();

		//出現させたアイテム全体に対してモーションを設定
		this.CreateItemByLaunchMotion ();


		//テクスチャをセット
		CreateFieldItemBySetTexture (fieldItemCode);
	}


	//モーションが終了したかを検出します
	public bool getItemMotionEnd(){
		if (InstanceItem != null) {
			for(int g = 0; g < (InstanceItem.Length); g++){
				// Every slot must hold a live item. DestroyAllItem nulls the whole array rather
				// than leaving empty slots.
				MotionFieldItemFall mClass = InstanceItem[g].GetComponent<MotionFieldItemFall>();
				if(!mClass.getEnd()){
					return false;
				}
			}
			return true;
		} else {
			return true;
		}
	}



	//リストからX配列を拾い上げます
	private float[] getXList(int getLength){
		Vector3 pX1 = this.CreateBasePin1.transform.position;
		Vector3 pX2 = this.CreateBasePin2.transform.position;
		// Slots start at pin 1's X and step up by the gap, so they lie between the pins only when
		// pin 1 has the smaller X.
		float disX = Mathf.Abs(pX1.x-pX2.x);

		// A single item sits midway: pins at X 0 and 4 give 2.
		if (getLength == 1) {
			return new float[]{pX1.x+disX/2};
		}


		// Slots are evenly spaced: pins at X 0 and 4 with three items give 0, 2 and 4.
		float devX = disX/(getLength-1f);

		float[] posList = new float[getLength];//全体Xポジション配列作成
		for (int g = 0; g < posList.Length; g++) {
			posList[g] = pX1.x+devX*g;
		}


		int n = posList.Length;
		// Fisher–Yates shuffle; Random.Range with int bounds excludes n + 1, so k runs from 0 to
		// n. X and Z lists are shuffled separately, so their pairing is random as well.
		while (n > 1) {
			n--;
			int k = UnityEngine.Random.Range(0, n + 1);
			float value = posList[k];
			posList[k] = posList[n];
			posList[n] = value;
		}


		return posList;

	}


	//リストからZ配列を拾い上げます
	private float[] getZList(int getLength){
		Vector3 pZ1 = this.CreateBasePin1.transform.position;
		Vector3 pZ2 = this.CreateBasePin2.transform.position;
		float disZ = Mathf.Abs(pZ1.z-pZ2.z);

		// Z is measured from pin 2, while X is measured from pin 1.
		if (getLength == 1) {
			return new float[]{pZ2.z+disZ/2};
		}


		// The divisor uses InstanceItem.Length rather than getLength; the two are equal because
		// CreateItemByNewInstantiate passes that length.
		float devZ = disZ/(InstanceItem.Length-1);

		float[] posList = new float[getLength];//全体Zポジション配列作成
		for (int g = 0; g < posList.Length; g++) {
			posList[g] = pZ2.z+devZ*g;
		}

		int n = posList.Length;
		while (n > 1) {
			n--;
			int k = UnityEngine.Random.Range(0, n + 1);
			float value = posList[k];
			posList[k] = posList[n];
			posList[n] = value;
		}
		
		
		return posList;
		
	}




}
