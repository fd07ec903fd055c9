using UnityEngine;

/// <summary>
/// Has no fields and does nothing on Start or Update.
/// </summary>
public class BattleMotionManager : MonoBehaviour {

	public BattleMotionManager () {
	
	}
    void Start()
    {


    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
