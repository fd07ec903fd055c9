/*
 * Moves one background piece left in steps of AddPositionX every UseTime seconds and wraps it back
 * to the manager's start X once it reaches or passes the end X. Pieces with isUse false neither
 * get the texture nor move.
 */
using UnityEngine;

public class PolyFieldBackyardScroller : MonoBehaviour {

	public bool isUse;
	public float AddPositionX = 5.0f;
	public Texture LoadTexture;

	public GameObject ParentObject;
	public float UseTime;

	private float Timer;
	private PolyFieldBackyardManager PARENT;

	void Start(){
		PARENT = ParentObject.GetComponent<PolyFieldBackyardManager>();
		if(isUse){
			gameObject.renderer.material.mainTexture = LoadTexture;
			}
		}

	/// <summary>
	/// Called by the manager, not from Update. Example: AddPositionX 5, start 20, end 0; from X 5
	/// the next step gives 0, which is at the end, so the piece jumps to 20.
	/// </summary>
	public void updateScroll(){
		if(isUse){
			if(AddPositionX > 0){
				Timer += Time.deltaTime;
				if(Timer >= UseTime){
					Timer = 0.0f;
					float X,Y,Z;
					X = transform.position.x - AddPositionX;
					Y = transform.position.y;
					Z = transform.position.z;
					transform.position = new Vector3(X, Y, Z);
					if(X <= PARENT.getEndX()){
						X = PARENT.getStartX();
						transform.position = new Vector3(X,Y,Z);
						}
					}
				}
			}
		}
}
