/*
 * Reports whether the left mouse button was released inside this object's box. The object's
 * position and scale are read as fractions of the viewport of the camera tagged MainCamera.
 */
using UnityEngine;

/// <summary>
/// ボタン押されたか
/// 由来するので親Viewにセット
/// </summary>
public class ButtonRequester : MonoBehaviour
{
	private GameObject GUICamera;
	private Rect CamRect;
	
	void Start ()
	{
		GUICamera = GameObject.FindGameObjectWithTag("MainCamera");
		CamRect = GUICamera.camera.rect;
	}
	
	/// <summary>
	/// ボタンが押されたかどうかのリクエスト
	/// </summary>
	public bool updateRequest()
	{
		if(HitTestThis()){
			return true;
		} else {
			return false;
		}
	}
	
	private bool HitTestThis()
	{
		if( Input.GetMouseButtonUp(0) ){
			//GUIのカメラStopMotionのカメラがない時がある
			try {
				// The rect is re-read on each release. If that read throws, the rect cached
				// earlier is kept, and the click is ignored only if its width is zero.
				CamRect = GUICamera.camera.rect;
			} catch {
				if(CamRect.width == 0){
					return false;
				}
			}
			
			float mx = Input.mousePosition.x;
			float my = Input.mousePosition.y;
			// Example: screen width 640, rect x 0, width 1, position x 0.5 and scale x 0.2 give
			// centre 320 and width 128, so a hit needs x strictly between 256 and 384.
			float x = base.gameObject.transform.position.x*Screen.width*CamRect.width+Screen.width*CamRect.x;
			float y = base.gameObject.transform.position.y*Screen.height*CamRect.height+Screen.height*CamRect.y;
			float width = base.gameObject.transform.localScale.x*Screen.width*CamRect.width;
			float height = base.gameObject.transform.localScale.y*Screen.height*CamRect.height;
			if(mx > x-width/2 && mx < x+width/2 && my > y-height/2 && my < y+height/2){
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
}
