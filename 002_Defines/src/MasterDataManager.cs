/// <summary>
/// Kinds of test reward, written into STDropItem.ObjectKind by the result-screen test.
/// </summary>
public class MasterDataManager
{
	public enum E_REWARD_KIND
	{
		GOLD,
		CP,
		ITEM,
	}
}
