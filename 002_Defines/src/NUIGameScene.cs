using UnityEngine;

/// <summary>
/// 인 게임 씬 파괴 처리용 컴포넌트
/// </summary>
public class NUIGameScene : NUIBaseScene
{}
