/*
 * Implements IntertitialAdClient by writing each call to the Unity log. No ad is loaded or shown,
 * and none of its methods calls the listener it stores, so no InterstitialAdControl event is
 * raised through it.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Common
{
	class DummyAdClient : IntertitialAdClient
	{
		private IAdListener listener;
		public DummyAdClient (IAdListener listener)
		{
			this.listener = listener;
			Debug.Log ("Created DummyAdClient");
		}

		public void setAdListener ()
		{
			Debug.Log ("Dummy set ads listener");
		}

		public void loadAds (string param)
		{
			Debug.Log ("Dummy load ad with activity, param = " + param);
		}
		/// <summary>
		/// The parameterless load and show overloads log "Time_ads" in place of a parameter.
		/// </summary>
		public void loadAds(){
			Debug.Log ("Dummy load ad with activity, param = Time_ads ");
		}


		public void loadAndShowAds (string param)
		{
			Debug.Log ("Dummy load & show ad with activity, param = " + param);
		}

		public void showAds (string param)
		{
			Debug.Log ("Dummy show ad with activity, param = " + param);
		}
		public void showAds(){
			Debug.Log ("Dummy show ad with activity, param = Time_ads");

		}

		public void showTest (string str)
		{
			Debug.Log ("Dummy " + str);
		}

		public void addDeviceTest (string str)
		{
			Debug.Log ("Dummy add device test " + str);
		}
	}
}
