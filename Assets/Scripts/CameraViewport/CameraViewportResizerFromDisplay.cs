/*
 * Fits a fixed 320×480 design area onto the screen. The smaller of the two screen-to-design ratios
 * is used as a uniform scale, so the area fits without distortion. Awake sizes the GUI camera's
 * viewport to that area, then maps the background camera's existing viewport into it, so both
 * cameras must be assigned before Awake runs.
 */
using UnityEngine;

/// <summary>
/// 端末サイズ固定でのGUI&背景描画
/// </summary>
public class CameraViewportResizerFromDisplay : MonoBehaviour
{
	public GameObject GUICameraViewer;			//GUIを描画するカメラ
	public GameObject PolyCameraViewer;			//背景を描画するカメラ
	
	public float CREATE_SIZE_WIDTH = 320;		//幅基準値	
	public float CREATE_SIZE_HEIGHT = 480;		//高さ基準値
	
	/// <summary>
	///	 端末サイズフリー版からFixedの様に
	/// まずは背景を 
	/// 
	/// 定められたサイズ
	/// 幅320 高480
	/// 
	/// 端末解像度が参照する幅WIDTH
	/// </summary>
	void Awake ()
	{
		//ピッチを基に倍率を求める
		float pitchMultiply = getPitchMultiply(getPitchWidth());
		
		//倍率から求めたビューポートの値を求める
		//標準値
		float viewerWidth = 	(CREATE_SIZE_WIDTH*pitchMultiply / Screen.width); 
		float viewerHeight = 	(CREATE_SIZE_HEIGHT*pitchMultiply / Screen.height);
		
		//y方向ズレ
		float xPitch = (1 - viewerWidth) / 1;
		// The rect is pushed flush to the top-right corner. Example: a 640×1136 screen gives scale
		// 2, width 320·2/640 = 1 and height 960/1136 ≈ 0.845, so x = 0 and y ≈ 0.155.
		float yPitch = (1 - viewerHeight) / 1;
		
		//Gui生成カメラのビューポート
		GUICameraViewer.camera.rect = new Rect(
								xPitch,
								yPitch,
								viewerWidth,
								viewerHeight);
		
		//カメラのビューポートを変更する
		//ワールド描画カメラのビューポート
		float tmpWidth =	PolyCameraViewer.camera.rect.width*viewerWidth;
		float tmpHeight =	PolyCameraViewer.camera.rect.height*viewerHeight;
		
		// The background's old rect is treated as a fraction of the design area: its size and
		// offset are scaled by the new viewport and shifted to its corner.
		float worldX =		PolyCameraViewer.camera.rect.x;
		worldX	=	xPitch+worldX*viewerWidth;

		float worldY =		PolyCameraViewer.camera.rect.y;
		worldY 	=	yPitch+worldY*viewerHeight;

		PolyCameraViewer.camera.rect = new Rect(
												worldX,worldY ,tmpWidth,
											 	tmpHeight);
	}
	
	/// <summary>
	/// 比率の低い側 
	/// 返却値:true 幅固定でViewportサイズ調整
	/// 返却値:false 高さ固定でViewportサイズ調整
	/// </summary>
	private bool getPitchWidth()
	{
		float widthRatio = Screen.width / CREATE_SIZE_WIDTH;
		float heightRatio = Screen.height / CREATE_SIZE_HEIGHT;
		
		bool isWidthSmaller = false;
		if( Mathf.Abs(widthRatio)  < Mathf.Abs(heightRatio)){
			isWidthSmaller = true;//widthの倍率が小さい
		}else{
			isWidthSmaller = false;//heightの倍率が小さい
		}
		return isWidthSmaller;
	}
	
	/// <summary>
	/// ピッチ比率からの各倍率の取得
	/// </summary>
	private float getPitchMultiply(bool isWidth)
	{
		if(isWidth){
			return ( Screen.width/CREATE_SIZE_WIDTH);
		}else{
			return ( Screen.height/CREATE_SIZE_HEIGHT);
		}
	}
}
