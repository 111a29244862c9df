/*
 * Keeps one static PossessionUpByteData. Init builds it only while the field is null, so repeated
 * calls reuse the loaded table.
 */
using UnityEngine;

/// <summary>
/// 所持数アップテーブルマネージャー
/// </summary>
public class PossessionUpByteManager
{
    public static PossessionUpByteData data;

    /// <summary>
    /// テーブル初期化
    /// </summary>
    public static void Init()
    {
        if (data == null)
        {
            data = new PossessionUpByteData();
        }
    }

}
