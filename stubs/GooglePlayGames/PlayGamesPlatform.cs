// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): nobody is signed
// in, so there is no server auth code.
namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform
	{
		private static PlayGamesPlatform s_instance;
		private PlayGamesClientConfiguration m_configuration;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (s_instance == null)
					s_instance = new PlayGamesPlatform();
				return s_instance;
			}
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance.m_configuration = configuration;
		}

		public static PlayGamesPlatform Activate()
		{
			return Instance;
		}

		public string GetServerAuthCode()
		{
			return string.Empty;
		}

		/// <summary>
		/// Does nothing in this stub; the real plugin signs the player out.
		/// </summary>
		public void SignOut()
		{
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public bool requestServerAuthCode;
		public bool forceRefresh;
		public bool requestIdToken;

		public class Builder
		{
			private readonly PlayGamesClientConfiguration m_configuration = new PlayGamesClientConfiguration();

			public Builder RequestServerAuthCode(bool forceRefresh)
			{
				m_configuration.requestServerAuthCode = true;
				m_configuration.forceRefresh = forceRefresh;
				return this;
			}

			public Builder RequestIdToken()
			{
				m_configuration.requestIdToken = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return m_configuration;
			}
		}
	}
}
