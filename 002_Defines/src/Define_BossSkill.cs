/// <summary>
/// Boss skill constants. eCollisionTarget is the side a boss bullet hits (BulletCollider's
/// _collisionSide).
/// </summary>
public class Define_BossSkill
{
	public enum eCollisionTarget
	{
		Player,
		Enemy,
		Auto,
	}
}
