/*
 * Front for the general SDK client. Start, CPA tracking, exit ads, app exit and default ad
 * settings go to an SDKClient from SDKClientFactory, which reports back through ISDKListener as
 * the onFinish and onError events. It also reads the Android package name for tracking and for
 * opening the store page.
 */
using UnityEngine;
using SDK.Common;
using SDK.Api;
namespace SDK.Api
{
	public class SDKControl : ISDKListener
	{
		public event System.EventHandler<System.EventArgs> onFinish = delegate{};
		public event System.EventHandler<System.EventArgs> onError = delegate{};
		private SDKClient client;
		public string packagename = string.Empty;

		public SDKControl ()
		{
			client = SDKClientFactory.GetISDKClient (this);
		}

		public void startSDK () {

			client.startSDK ();
		}

		public void trackingCPA (string Cpa_id) {
			// The package name is read afresh on each call and kept in packagename.
			packagename = GetPackageName ();
			client.tracking (packagename,Cpa_id);
		}
		public void exitApp () {

			client.exitApp ();
		}

		public void showTest (string str) {

			client.showTest (str);
		}
		public void showExitAds(){
			client.showExitAds ();
		}
		public void loadExitAds(){
			client.loadExitAds ();
		}
		public bool isExitAdsLoad(){
			return client.isExitAdLoaded ();
		}
		public string getMoreApp(){
			return client.getMoreApp ();
		}
		public void setDefaultAds(string param,string type,string idads,int first,int next,int freAds,int freBottomAds, int back, int color){
			client.setDefaultAds (param, type, idads, first, next, freAds, freBottomAds,back,color);
		}
		public void setDefaultAdsAllParam(string type,string idads,int first,int next,int freAds,int freBottomAds, int back, int color){
			client.setDefaultAdsAllParam (type, idads, first, next, freAds, freBottomAds,back,color);
		}
		/// <summary>
		/// Calls getPackageName on UnityPlayer.currentActivity through the JNI bridge, so it needs
		/// an Android player; the using declarations release both Java references when it returns.
		/// </summary>
		public string GetPackageName()
		{
			using AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
			return currentActivity.Call<string>("getPackageName");
		}
		// cac ham lien quan den store
		public void RateGame(){
			packagename = GetPackageName ();
			Application.OpenURL("market://details?id=" + packagename);
		}
		#region ISDKListener implementation
		/// <summary>
		/// The finish code and string are dropped; subscribers receive only EventArgs.Empty.
		/// </summary>
		void ISDKListener.onFinish (int intfinish, string str)
		{
			onFinish (this, System.EventArgs.Empty);
		}

		void ISDKListener.onError (string str)
		{
			onError (this, System.EventArgs.Empty);
		}
		#endregion
	}
}
