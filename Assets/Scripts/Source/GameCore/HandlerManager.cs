/*
 * Holds inspector references to the GameObjects carrying each flow and stage handler; other
 * handlers reach them through this component, as with Battle or ItemUseLobby, and call
 * GetComponent on them.
 */
using UnityEngine;

/// <summary>
/// ハンドラの呼び出しを管理する
/// GameManagerへの処理過程で挟んだり
/// 状態への更新ごとに処理を切り替えて対応する
/// </summary>
public class HandlerManager : MonoBehaviour
{
    /*フロー呼び出し系*/
    public GameObject Initialize;
    public GameObject WaitLobby;
    public GameObject SkillUseLobby;
    public GameObject ReelResult;
    public GameObject Battle;
    public GameObject Boss;
    public GameObject ItemUseLobby;
    public GameObject Result;
    public GameObject Talk;

    /*ステージ動作プレファブ系*/
    public GameObject GameStart;
    public GameObject GameOver;
    public GameObject GameClear;
}
