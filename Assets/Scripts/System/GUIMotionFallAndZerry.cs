/*
 * Plays a one-shot drop-and-wobble animation on its own object, then destroys it. Update advances
 * Timer and runs one phase at a time: fall by MoveDistance, squash wide, return, stretch tall,
 * return, then wait AfterViewTime. Each phase moves linearly by Timer/duration. On its last frame
 * a phase writes its exact end value, zeroes Timer and advances Phase, so time past the duration
 * is dropped. Heights and scales are computed from the values recorded in Awake.
 */
using UnityEngine;

/// <summary>
/// 玉の落下と変形の描画
/// </summary>
public class GUIMotionFallAndZerry : MonoBehaviour
{
	//座標移動用の時間
	public float MoveDistance;
	/// <summary>
	/// Seconds for the fall. Zero or less makes the fall finish on the first frame.
	/// </summary>
	public float MoveTime;
	//変形用
	public float ZerryXTime;
	/// <summary>
	/// The squash adds ZerryXScale to x and takes it from y; the stretch takes ZerryYScale from x
	/// and adds it to y. Each return step reuses the time of its outward step.
	/// </summary>
	public float ZerryXScale;
	public float ZerryYTime;
	public float ZerryYScale;
	//終了後の表示時間	
	public float AfterViewTime;
	
	//フェイズ
	private int Phase;
	
	//タイマー
	private float Timer;
	
	//自分の初期位置とサイズ
	private Vector3 RecPosition;
	/// <summary>
	/// Recorded in Awake. Every phase measures from these values, so transform changes made after
	/// Awake are overwritten once the phases write their targets.
	/// </summary>
	private Vector3 RecScale;
	
	// Use this for initialization
	void Awake()
	{
		RecPosition = base.gameObject.transform.position;
		RecScale = base.gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Timer += Time.deltaTime;
		switch(Phase)
		{
			//落下
		case 0:
			updatePhase01();
			break;
			//横に伸びる
		case 1:
			updatePhase02();
			break;
			//引き戻し
		case 2:
			updatePhase03();
			break;
			//縦に伸びる
		case 3:
			updatePhase04();
			break;
			//引き戻し
		case 4:
			updatePhase05();
			break;
			//終了宣言
		case 5:
			// Phase 5 only waits; after AfterViewTime seconds the object destroys itself.
			if(Timer > AfterViewTime){
				Timer = 0;
				Destroy(base.gameObject);
			}
			break;
		}
	}
	
	/// <summary>
	/// 落下
	/// </summary>
	private void updatePhase01()
	{	
		if(Timer < MoveTime){
			float nowMove = Timer/MoveTime;
			float tgtX = base.gameObject.transform.position.x;
			float tgtZ = base.gameObject.transform.position.z;
			// Only y is driven here; x and z are kept from the current transform.
			float tgtY = RecPosition.y - MoveDistance*nowMove;
			base.gameObject.transform.position = new Vector3(tgtX,tgtY,tgtZ);
		} else {
			float tgtX = base.gameObject.transform.position.x;
			float tgtZ = base.gameObject.transform.position.z;
			float tgtY = RecPosition.y - MoveDistance;
			base.gameObject.transform.position = new Vector3(tgtX,tgtY,tgtZ);
			Timer = 0;
			Phase++;
		}
	}
	
	//横に伸びる
	private void updatePhase02()
	{
		if(Timer < ZerryXTime){
			float nowZerry = Timer/ZerryXTime;
			float tgtX = RecScale.x+ZerryXScale*nowZerry;
			float tgtY = RecScale.y-ZerryXScale*nowZerry;
			float tgtZ = RecScale.z;
			
			base.gameObject.transform.localScale = new Vector3(tgtX,tgtY,tgtZ);
			//下部に発生
			float tgtPosX = RecPosition.x;
			// Keeps the bottom edge where the fall ended by moving the centre by half the height
			// change. Example: RecPosition.y 0.8 and MoveDistance 0.3 put the landed centre at
			// 0.5. With RecScale.y 0.1 and height 0.06, the centre is 0.5 − 0.05 + 0.03 = 0.48,
			// and the bottom stays at 0.45.
			float tgtPosY = RecPosition.y-MoveDistance-RecScale.y/2 + tgtY/2;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
		} else {
			float tgtX = RecScale.x+ZerryXScale;
			float tgtY = RecScale.y-ZerryXScale;
			float tgtZ = RecScale.z;
			base.gameObject.transform.localScale = new Vector3(tgtX,tgtY,tgtZ);
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance-RecScale.y/2 + tgtY/2;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
			Timer = 0;
			Phase++;
		}
	}
	
	//引き戻し
	private void updatePhase03()
	{
		if(Timer < ZerryXTime){
			float nowZerry = Timer/ZerryXTime;
			// Runs the squash backwards over ZerryXTime, from the widened scale back to the
			// recorded one.
			float tgtX = RecScale.x+ZerryXScale-ZerryXScale*nowZerry;
			float tgtY = RecScale.y-ZerryXScale+ZerryXScale*nowZerry;
			float tgtZ = RecScale.z;
			
			base.gameObject.transform.localScale = new Vector3(tgtX,tgtY,tgtZ);
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance-RecScale.y/2 + tgtY/2;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
		} else {
			// Snaps exactly back to the recorded scale and the landed position, so the last
			// frame's fraction does not carry into the stretch.
			base.gameObject.transform.localScale = RecScale;		
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
			
			Timer = 0;
			Phase++;
		}
	}
	
	//縦に伸びる
	private void updatePhase04()
	{
		if(Timer < ZerryYTime){
			float nowZerry = Timer/ZerryYTime;
			float tgtX = RecScale.x-ZerryYScale*nowZerry;
			float tgtY = RecScale.y+ZerryYScale*nowZerry;
			float tgtZ = RecScale.z;
			
			base.gameObject.transform.localScale = new Vector3(tgtX,tgtY,tgtZ);
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance-RecScale.y/2 + tgtY/2;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
		} else {
			float tgtX = RecScale.x-ZerryYScale;
			float tgtY = RecScale.y+ZerryYScale;
			float tgtZ = RecScale.z;
			base.gameObject.transform.localScale = new Vector3(tgtX,tgtY,tgtZ);
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance-RecScale.y/2 + tgtY/2;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
			
			Timer = 0;
			Phase++;
		}
	}
	
	//引き戻し
	private void updatePhase05()
	{
		if(Timer < ZerryYTime){
			float nowZerry = Timer/ZerryYTime;
			// Mirrors the stretch back over ZerryYTime. Its end snaps to RecScale and the landed
			// position, then the waiting phase starts.
			float tgtX = RecScale.x-ZerryYScale+ZerryYScale*nowZerry;
			float tgtY = RecScale.y+ZerryYScale-ZerryYScale*nowZerry;
			float tgtZ = RecScale.z;
			
			base.gameObject.transform.localScale = new Vector3(tgtX,tgtY,tgtZ);
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance-RecScale.y/2 + tgtY/2;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
		} else {
			base.gameObject.transform.localScale = RecScale;
			
			//下部に発生
			float tgtPosX = RecPosition.x;
			float tgtPosY = RecPosition.y-MoveDistance;
			float tgtPosZ = RecPosition.z;
			base.gameObject.transform.position = new Vector3(tgtPosX,tgtPosY,tgtPosZ);
			
			Timer = 0;
			Phase++;
		}
	}
}
