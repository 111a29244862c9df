namespace Defines
{
	/// <summary>
	/// The kind of a reward or goods object (ObjectKind of the protocol, a signed byte). Text 20 + kind names the kind.
	/// </summary>
	public enum E_OBJECT_KIND
	{
		TAMAHAGANE = 1,
		FAME,
		MATERIAL,
		FP,
		EVENT_POINT,
		GATYA_TICKET,
		SSR_GATYA_TICKET,
		UNIT,
		ITEM,
		PARTS,
		TITLE_NAME,
		EVENT_BUFF,
		UNVERIFIED_GOODS,
		TAMAHAGANE_PAID,
		PREMIUM_ACCOUNT,
		CASH,
		BUFFPACKAGE,
		POSSESSIONUP,
		CONVERSATION,
		FREE,
	}
}
