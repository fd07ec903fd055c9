/*
 * In Start, puts the font chosen by the Font-tagged object's FontResizer onto this object's
 * GUIText.
 */
using UnityEngine;

public class FontPatch : MonoBehaviour {

	public FontPatch(){}

	void Start(){
		FontResizer resizer = GameObject.FindGameObjectWithTag("Font").GetComponent<FontResizer>();
		base.guiText.font = resizer.getFont();
	}
}
