/*
 * Converts an integer to a string of full-width digits, one character per decimal digit, so 305
 * becomes ３０５.
 */
using UnityEngine;

/// <summary>
/// アラビア数字を全角全角数字に変換する
/// </summary>
public class ConverterNumberToJISString : MonoBehaviour
{
	/// <summary>
	///設定された数字を全角数字String型に変換して返却する 
	/// </summary>
	public string getNumberJISString(int getNum)
	{
		// getNumArray returns the digits most significant first, so the characters are built in
		// reading order.
		int[] tmpArray = getNumArray(getNum);
			
		string tmpStr = string.Empty;
		for(int i=0;i<tmpArray.Length;i++){
			switch(tmpArray[i]){
			case 0:
				tmpStr += "０";
				break;
			case 1:
				tmpStr += "１";
				break;
			case 2:
				tmpStr += "２";
				break;
			case 3:
				tmpStr += "３";
				break;
			case 4:
				tmpStr += "４";
				break;
			case 5:
				tmpStr += "５";
				break;
			case 6:
				tmpStr += "６";
				break;
			case 7:
				tmpStr += "７";
				break;
			case 8:
				tmpStr += "８";
				break;
			case 9:
				tmpStr += "９";
				break;
			}
		}
		
		return tmpStr;
	}
	
	/// <summary>
	///  分割して返却
	/// </summary>
	private int[] getNumArray(int getNum)
	{
		// A negative value's leading minus sign makes int.Parse throw FormatException, so getNum
		// must not be negative.
		string tmpStr = getNum.ToString();
		
		int[] tmpArray = new int[tmpStr.Length];
		
		for(int i=0;i<tmpArray.Length;i++){
			string getNumberChar = tmpStr.Substring(i,1);
			tmpArray[i] = int.Parse(getNumberChar);
		}
		
		return tmpArray;
	}
}
