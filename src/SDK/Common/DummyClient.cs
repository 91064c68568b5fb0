/*
 * Implements SDKClient by logging each call. No SDK work happens and the stored listener is not
 * called, so SDKControl's onFinish and onError events do not fire through it.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Common
{
	class DummyClient : SDKClient
	{
		private ISDKListener listener;
		public DummyClient (ISDKListener listener)
		{
			this.listener = listener;
			Debug.Log ("Created DummyClient");
		}

		public void startSDK ()
		{
			Debug.Log ("Dummy start SDK");
		}

		public void tracking (string s1,string s2){
			Debug.Log ("Dummy call tracking CPA tingting");
		}
		public void exitApp () {

			Debug.Log ("Dummy exit App");
		}

		public void showTest (string str) {

			Debug.Log ("Dummy show Test :  " + str);
		}
		public void showExitAds(){
			Debug.Log ("Dummy Show exit ads");
		}
		public void loadExitAds(){
			Debug.Log ("Dummy Load exit ads");
		}
		/// <summary>
		/// Always reports no exit ad loaded, so isExitAdsLoad returns false.
		/// </summary>
		public bool isExitAdLoaded(){
			Debug.Log ("Dummy Load exit ads false !");
			return false;
		}
		/// <summary>
		/// Returns an empty string rather than null.
		/// </summary>
		public string getMoreApp(){
			Debug.Log ("Dummy Load data more app !");
			return string.Empty;
		}
		public void setDefaultAds(string param,string type,string idads,int first,int next,int freAds,int freBottomAds, int back, int color){
			// Only param, type and idads are logged; the numeric settings are ignored.
			Debug.Log ("Dummy Set Ads Default With Param: " + param+" type: " + type + " ids: "+ idads);
		}
		public void setDefaultAdsAllParam(string type,string idads,int first,int next,int freAds,int freBottomAds, int back, int color){
			Debug.Log ("Dummy Set Ads Default With All Param- Type= " + type + " ids: "+ idads);
		}
	}
}
