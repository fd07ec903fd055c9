/*
 * Splits an integer into its decimal digits, most significant first: 407 gives {4, 0, 7}. A
 * negative value makes int.Parse throw on the minus sign.
 */
using UnityEngine;

/// <summary>
/// intを分解してint配列に詰める
/// </summary>
public class ConverterNumberToNumberArray : MonoBehaviour
{
	/// <summary>
	/// intを分解してint配列に詰める
	/// </summary>
	public int[] getNumArray(int getNum)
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
