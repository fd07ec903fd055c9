/*
 * Shows the game-start tag motion, waits for it to end, starts the background music, then on the
 * next call resets Phase and returns true; every earlier call returns false.
 */
using UnityEngine;

/// <summary>
/// ゲームスタートハンドラ
/// </summary>
public class HandlerGameStart : MonoBehaviour
{
    // 変数宣言
    private int Phase;

    // オブジェクト類
    public GameObject GameStartTagGenerator;//看板演出
    private GameManager GM;
    private GUIMotionGenerator GEN;
    private SoundBackPlayer BGM;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        GEN = GameStartTagGenerator.GetComponent<GUIMotionGenerator>();
        BGM = GM.BGM.GetComponent<SoundBackPlayer>();
    }

    /// <summary>
    /// GameStartハンドラ更新
    /// </summary>
    /// <returns>終了判定フラグ</returns>
    public bool updateHandler()
    {
        switch (Phase)
        {
            case 0:
                GEN.CreateMotion();
                Phase++;
                break;
            case 1:

                bool isEndMotion = GEN.getEndMotion();
                if (isEndMotion == true)
                {
                    // Music starts only after the tag motion has ended, and the finished state is
                    // reported one call later.
                    BGM.PlaySound();
                    Phase++;
                }

                break;
            default:
                Phase = 0;
                return true;
        }
        return false;
    }

}
