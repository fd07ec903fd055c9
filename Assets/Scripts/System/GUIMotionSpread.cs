/*
 * Slides two frame halves apart, then removes itself. Awake records the start positions of
 * SpreadTexture1 and SpreadTexture2, found through the GameObjectManager on the same object. Each
 * frame moves the first toward +x and the second toward −x by MoveDistance·Timer/MoveTime. Once
 * MoveTime has passed, the whole object is destroyed.
 */
using UnityEngine;

/// <summary>
/// 描画フレーム展開
/// </summary>
public class GUIMotionSpread : MonoBehaviour
{
	public float MoveDistance;
	public float MoveTime;
	
	private float Timer;
	private Vector3 RecPosition1;
	private Vector3 RecPosition2;
	
	void Awake()
	{
		GameObjectManager GameObjectManager = base.GetComponent<GameObjectManager>();
		RecPosition1 = GameObjectManager.getGameObectFromName("SpreadTexture1").transform.position;
		RecPosition2 = GameObjectManager.getGameObectFromName("SpreadTexture2").transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Timer += Time.deltaTime;
		if(Timer < MoveTime){
			GameObjectManager GameObjectManager = base.GetComponent<GameObjectManager>();
			float nowMove = Timer/MoveTime;
			float posx1 = RecPosition1.x + MoveDistance*nowMove;
			float posx2 = RecPosition2.x - MoveDistance*nowMove;
			Vector3 tgtPos1 = new Vector3(posx1,RecPosition1.y,RecPosition1.z);
			Vector3 tgtPos2 = new Vector3(posx2,RecPosition2.y,RecPosition2.z);
			GameObjectManager.getGameObectFromName("SpreadTexture1").transform.position = tgtPos1;
			GameObjectManager.getGameObectFromName("SpreadTexture2").transform.position = tgtPos2;
		} else {
			Destroy(base.gameObject);
		}
	}
}
