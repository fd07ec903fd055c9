/*
 * Drives a two-page result screen: it toggles the pages as a pair, writes numbers and ranks into
 * GUIText labels, and spawns one portrait per non-null character code. Icons are spread evenly
 * between two pin markers, whose positions Awake saves before hiding the pins. Each icon flies to
 * the gacha icon with a staggered delay. Callers poll getMotionEndByResultIcon until every icon
 * has destroyed itself.
 */
using UnityEngine;

public class StyleResultManager : MonoBehaviour {

	[SerializeField]
	public GameObject ResultView01;

	[SerializeField]
	public GameObject ResultView02;

	/*
	 * 情報参照/回収先
	 */
	[SerializeField]
	public GameObject GatyaIcon;

	[SerializeField]
	public GameObject OkButton;

	[SerializeField]
	public GameObject NextButton;

	[SerializeField]
	public GameObject FeedPaper;

	/*
	 * 加入キャラHUD
	 */
	[SerializeField]
	public GameObject CharaIconPin1;

	[SerializeField]
	public GameObject CharaIconPin2;

	private Vector3 IconPos1;
	private Vector3 IconPos2;

	//アイコンを流し始めるまでのタイマー
	public float StartTimeBase;
	//アイコンを流す間隔タイマー
	public float StartTimerBetween;

	/*
	 * Result表示先等
	 */

	[SerializeField]
	public GameObject BaseNum;
	
	[SerializeField]
	public GameObject BattleNum;

	[SerializeField]
	public GameObject BattleRank;

	[SerializeField]
	public GameObject SlotNum;
	
	[SerializeField]
	public GameObject SlotRank;

	[SerializeField]
	public GameObject TotalNum;

	/// <summary>
	/// ResultIconMotion destroys each icon, so entries become null as the icons finish.
	/// </summary>
	private GameObject[] InstanceCharaIcon;

	[SerializeField]
	public GameObject CharaIconBase;

	void Awake(){
		IconPos1 = CharaIconPin1.transform.position;
		IconPos2 = CharaIconPin2.transform.position;
		CharaIconPin1.SetActiveRecursively(false);
		CharaIconPin2.SetActiveRecursively(false);
	}
	
	//外部から操作される全体表示のコントローラ
	//スロット結果画面へ遷移
	public void ShowResult(bool flag){
		if (flag) {
			this.gameObject.SetActiveRecursively(true);
			ResultView01.SetActiveRecursively(true);
			ResultView02.SetActiveRecursively(false);
		} else {
			ResultView01.SetActiveRecursively(false);
			ResultView02.SetActiveRecursively(false);
			this.gameObject.SetActiveRecursively(false);
		}

	}
	//バトル結果報酬画面へ遷移
	public void ShowResultViewNext(){
		ResultView01.SetActiveRecursively(false);
		ResultView02.SetActiveRecursively(true);
	}

	public bool updateTouchOkButton(){
		return OkButton.GetComponent<ButtonRequester>().updateRequest();
	}
	public bool updateTouchNextButton(){
		return NextButton.GetComponent<ButtonRequester>().updateRequest();
	}

	public void setBattleNum(int getNum){
		int value = getNum;
		// Clamped to 0..999, so 1200 shows as 999 and -5 as 0.
		if (value >= 999) {
			value = 999;
		}
		if (value < 0) {
			value = 0;
		}
		BattleNum.guiText.text = string.Empty+value;
	}
	public void setSlotNum(int getNum){
		int value = getNum;
		if (value >= 999) {
			value = 999;
		}
		if (value < 0) {
			value = 0;
		}
		SlotNum.guiText.text = string.Empty+value;
	}
	public void setSlotRank(string rank){
		SlotRank.guiText.text = rank;
	}
	public void setBattleRank(string rank){
		BattleRank.guiText.text = rank;
	}

	public void setBaseNum(int num){
		BaseNum.guiText.text = string.Empty+num;
	}

	public void setTotalNum(int num){
		// Shown as, for example, "+ 150G".
		TotalNum.guiText.text = "+ "+num+"G";
	}

	//マルチ札落下
	public void CreateResultIcon( string[] code ){
		int length = getCharaNum( code );
		if (length > 0) {
			string[] charaCodes = getCharaArray( length, code );
			InstanceCharaIcon = new GameObject[length];

			DatabaseCharacter Db = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();

			float Distance = IconPos2.x-IconPos1.x;
			// Example: pins at x 0.2 and 0.8 with 4 icons give an interval of 0.2, placing icons
			// at 0.2, 0.4, 0.6 and 0.8. With one icon the i==0 branch places it, so the interval
			// goes unused.
			float intervalx = Distance/(length-1f);

			Vector2 GatyaPos = GatyaIcon.transform.position;
			for (int i=0; i<InstanceCharaIcon.Length; i++) {
				
				InstanceCharaIcon[i] = (GameObject)Instantiate(CharaIconBase);
				InstanceCharaIcon[i].transform.parent = this.gameObject.transform.parent;
				Texture texture = Db.getTexStand( charaCodes[i] );
				InstanceCharaIcon[i].guiTexture.texture=texture;

				float setX; 
				if(i==0){
					setX = IconPos1.x;
				}else if(i==InstanceCharaIcon.Length-1){
					setX = IconPos2.x;
				}else{
					setX = IconPos1.x+(intervalx*i);
				}
					
				float setY = CharaIconBase.transform.position.y;
				// Each later icon sits 10 higher in z, so it draws above the ones before it.
				float setZ = CharaIconBase.transform.position.z + (i*10f);

				InstanceCharaIcon[i].transform.position = new Vector3(setX, setY, setZ);
				// The delay grows by StartTimerBetween per icon, so the icons leave one after
				// another.
				InstanceCharaIcon[i].GetComponent<ResultIconMotion>().setLaunch(GatyaPos, StartTimeBase+(StartTimerBetween*i));
			}
		}
	}

	private int getCharaNum( string[] code ){
		//encode.resultCharacterNameは配列の定義数分だけ格納されているが
		//キャラクター名の格納数=実際に取得したキャラクター数
		//それでは分かりにくく、参照もしにくい。
		//そのため、キャラクター名が入っている
		//実際のキャラクター数だけ配列を作成する
		int lengthnum = 0;
		// Null slots are skipped here and in getCharaArray, which keeps the remaining codes in
		// input order.
		for (int i=0;i<code.Length; i++) {
			if(code[i]!=null){
				lengthnum++;
			}
		}
		return lengthnum;
	}

	private string[] getCharaArray( int charaNum, string[] code ){
		string[] result = new string[ charaNum ];
		int count = 0;
		for (int i=0;i<code.Length; i++) {
			if(code[i]!=null){
				result[count] = code[i];
				count++;
			}
		}
		return result;
	}

	public bool getMotionEndByResultIcon(){
		// Returns true if nothing was spawned or every icon is gone. In the second case the array
		// is cleared, so later polls take the quick path.
		if (InstanceCharaIcon != null) {
			for (int i=0;i<InstanceCharaIcon.Length; i++) {
				if (InstanceCharaIcon[i] != null) {
					return false;
				}
			}
			InstanceCharaIcon = null;
			
			return true;
		} else {
			return true;
		}
	}
}
