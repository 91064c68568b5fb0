using System;
using UnityEngine;

namespace Spine.Unity {
	/// <summary>Base for Inspector GUI dropdown menus for Spine skins and animations.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class SpineAttributeBase : PropertyAttribute {
		/// <summary>Optional field name of the Skeleton Data field. Needed when the target field is not
		/// in the same object as the SkeletonRenderer or SkeletonAnimation</summary>
		public string dataField = string.Empty;

		/// <summary>The GUI display will start with this string. The value saved to the field will not contain this prefix.</summary>
		public string startsWith = string.Empty;

		/// <summary> Include an empty or 'none' option in the inspector dropdown menu</summary>
		public bool includeNone = true;
	}

	/// <summary>
	/// Unlike SpineAttributeBase, this has no dataField, startsWith or includeNone options; it
	/// stores only the atlas field name.
	/// </summary>
	public class SpineAtlasRegion : PropertyAttribute {
		public string atlasAssetField;

		/// <summary>Atlas names do not have a 'None' option</summary>
		public SpineAtlasRegion (string atlasAssetField = "") {
			this.atlasAssetField = atlasAssetField;
		}
	}
}
