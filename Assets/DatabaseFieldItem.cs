/*
 * Maps field item codes to textures from the inspector array FieldItemTexture at fixed indices set
 * in Awake; getTexture returns null for an unregistered code.
 */
using UnityEngine;
using System.Collections;

public class DatabaseFieldItem : MonoBehaviour {
	
	public Texture[]	FieldItemTexture;
	
	private Hashtable TEXTURE = new Hashtable();
	
	private void Awake ()
	{
		AddDate("coin", 0);
		AddDate("yadoya", 1);
		AddDate("potion", 2);
		AddDate("etel", 3);
		AddDate("weapon", 4);
		AddDate("deffence", 5);
		AddDate("shoose", 6);
		AddDate("nikuya", 7);
		AddDate("magic", 8);
		AddDate("chapel", 9);
		AddDate("potionshop", 10);
		AddDate("etelshop", 11);
		AddDate("gatya", 12);
		
	}
	
	private void AddDate(string code, int index)
	{
		// Throws if the index is past the end of the array or the code is already registered.
		TEXTURE.Add(code, FieldItemTexture[index]);
	}
	
	public Texture getTexture(string code)
	{
		return (Texture)TEXTURE[code];
	}
}
