namespace ga.networkText
{
	public class DEFINE
	{
		/// <summary>
		/// Text ids (TextManager, TEXT) of network-side messages. FUEL_NOT_ENOUGH is the text the
		/// mission screens show for the same "PopupFuel" answer (SMission, SRaidMission2).
		/// </summary>
		public enum INDEX
		{
			FUEL_NOT_ENOUGH = 1210,
		}
	}
}
