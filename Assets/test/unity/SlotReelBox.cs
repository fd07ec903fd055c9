/*
 * One visible symbol cell of a reel. CODE is its current symbol, LISTINDEX its position in the
 * reel list, SCROLL its slot 0 to 3 in the window, and RecordPosition the rest position that
 * movement is measured from.
 */
using UnityEngine;

public class SlotReelBox : MonoBehaviour {

	public GameObject Manager;
	public string CODE;
	public int LISTINDEX;
	
	public int SCROLL;
	
	public Vector3 RecordPosition;

	void Awake(){
		RecordPosition = gameObject.transform.position;
		}
	
	public void SetTexture(string reelcode){
		CODE = reelcode;
		// The texture comes from the DatabaseReel on the object tagged DbReel, looked up on every
		// call.
		DatabaseReel dbReel = GameObject.FindGameObjectWithTag("DbReel").GetComponent<DatabaseReel>();
		gameObject.guiTexture.texture = dbReel.getReelTexture(reelcode);
		}
}
