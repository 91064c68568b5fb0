/*
 * Event data for ad callbacks: an ad type, a parameter string and an error message.
 */
using UnityEngine;
using SDK.Common;
using SDK.Api;
namespace SDK.Api
{
	public class AdListenerEventAgr : System.EventArgs
	{
		public string adsType {
			get;
			set;
		}
		public string param {
			get;
			set;
		}
		public string error {
			get;
			set;
		}
	}
}
