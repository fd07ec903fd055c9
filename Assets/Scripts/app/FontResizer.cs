/*
 * Picks a font in Awake from the screen's shorter side and keeps this object across scene loads,
 * so getFont hands the same choice to later readers such as FontPatch.
 */
using UnityEngine;

public class FontResizer : MonoBehaviour {

	private Font UseFont;

	public FontResizer () {}

	void Awake(){
		int shortWidth = getScreenShortWidth();
		// 320 or less gets the 18 font, 600 or more the 30 font, and anything between the 24 font;
		// for example, 540x960 gives 540 and the 30 font.
		if(shortWidth == 320){
			this.UseFont = (Font)Resources.Load("Font/Mosamosa18");
		}else if(shortWidth == 480){
			this.UseFont = (Font)Resources.Load("Font/Mosamosa24");
		}else if(shortWidth == 600){
			this.UseFont = (Font)Resources.Load("Font/Mosamosa30");
		}else if(shortWidth < 320){
			this.UseFont = (Font)Resources.Load("Font/Mosamosa18");
		}else if(shortWidth > 600){
			this.UseFont = (Font)Resources.Load("Font/Mosamosa30");
		}else{
			this.UseFont = (Font)Resources.Load("Font/Mosamosa24");
		}
		DontDestroyOnLoad(this);
	}

	public Font getFont(){
		return UseFont;
	}

	private int getScreenShortWidth(){
		int width = Screen.width;
		int height = Screen.height;
		if(width < height){
			return width;
		}else{
			return height;
		}
	}
}
