namespace SDK.Common
{
	/// <summary>
	/// Hands out the clients; the ad network is not here, so they are the dummy ones.
	/// </summary>
	internal static class SDKClientFactory
	{
		public static BannerAdClient GetIAdBannerClient ()
		{
			return new DummyBannerAdClient ();
		}

		public static IntertitialAdClient GetIAdClient (IAdListener listener)
		{
			return new DummyAdClient (listener);
		}

		public static RewardedAdClient GetRewardedAdClient (RAdListener listener)
		{
			return new DummyRewardedAdClient (listener);
		}

		public static SDKClient GetISDKClient (ISDKListener listener)
		{
			return new DummyClient (listener);
		}
	}
}
