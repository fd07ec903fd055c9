/*
 * Shows an integer as a row of cloned digit objects. Awake records the template's position and
 * hides it. Each updateNumber call destroys the previous clones, clones the template once per
 * digit under this object's parent, and takes each texture from NumberTexture indexed by the
 * digit, so that array needs entries 0 to 9 in order.
 */
using UnityEngine;

/// <summary>
/// 数字を表示する
/// </summary>
public class GUINumberViewer : MonoBehaviour
{
	public GameObject BaseObject;		//numberのオブジェ
	public Texture[] NumberTexture;
	public float Between;				//numberの間隔
	
	private GameObject[] NumberPrefab;
	private Vector3 RecPosition;
	
	void Awake()
	{
		RecPosition = BaseObject.transform.position;
		BaseObject.SetActiveRecursively(false);
	}
	
	public void updateNumber(int getNumber)
	{
		int[] tmpArray = getNumArray(getNumber);
		InitNumberPrefab();
		
		NumberPrefab = new GameObject[tmpArray.Length];  
		
		for(int i=0;i<NumberPrefab.Length;i++){
			int imgNum = tmpArray[i];
			NumberPrefab[i] = (GameObject)Instantiate(BaseObject);
			NumberPrefab[i].transform.parent = base.gameObject.transform.parent;
			
			// Each digit steps right by the template's width plus Between. With start 0.1, width
			// 0.05 and Between 0.01, the third digit sits at 0.22.
			float posx = RecPosition.x + i*BaseObject.transform.localScale.x;
			posx += i*Between;
			float posy = RecPosition.y;
			float posz = RecPosition.z;
			NumberPrefab[i].transform.position = new Vector3(posx,posy,posz);
			NumberPrefab[i].guiTexture.texture = NumberTexture[imgNum];
		}
	}
	
	//前の数字を全て消す
	private void InitNumberPrefab()
	{
		if(NumberPrefab != null){
			for(int i=0;i<NumberPrefab.Length;i++)
			{
				if(NumberPrefab[i] != null){
					Destroy(NumberPrefab[i]);
				}
			}
			NumberPrefab = null;
		}
	}
	
	
	/// <summary>
	///  分割して返却
	/// </summary>
	private int[] getNumArray(int getNum)
	{
		string tmpStr = getNum.ToString();
		
		int[] tmpArray = new int[tmpStr.Length];
		
		for(int i=0;i<tmpArray.Length;i++){
			string getNumberChar = tmpStr.Substring(i,1);
			tmpArray[i] = int.Parse(getNumberChar);
		}
		
		return tmpArray;
	}
}
