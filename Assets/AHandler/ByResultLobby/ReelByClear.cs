using UnityEngine;

/// <summary>
/// Clear判定時に発動
/// クリア処理に振るためのフラグを立てる
/// </summary>
public class ReelByClear : MonoBehaviour
{
    /// <summary>
    /// 遷移して表示するだけなのでトグル処理しかないです
    /// </summary>
    public bool updateHandler(int getHitNum)
    {
        // Ignores getHitNum and reports finished on every call.
        return true;
    }


}
