using UnityEngine;

/// <summary>
/// 가챠 씬 테스트용 클래스. Gacha_scene keeps a field of it for tests; nothing in the client reads it.
/// </summary>
public class __TestUnitGacha : MonoBehaviour
{
}
