using UnityEngine;
using Spine.Unity;

namespace Spine.Unity {
	/// <summary>
	/// Base class for constraints that register with the SkeletonUtility of a parent object.
	/// </summary>
	[RequireComponent(typeof(SkeletonUtilityBone))]
	[ExecuteInEditMode]
	public abstract class SkeletonUtilityConstraint : MonoBehaviour {
		protected SkeletonUtilityBone utilBone;
		protected SkeletonUtility skeletonUtility;

		/// <summary>
		/// A SkeletonUtility must exist on this object or a parent; it is looked up again on every
		/// enable.
		/// </summary>
		protected virtual void OnEnable () {
			utilBone = GetComponent<SkeletonUtilityBone>();
			skeletonUtility = transform.GetComponentInParent<SkeletonUtility>();
			skeletonUtility.RegisterConstraint(this);
		}

		protected virtual void OnDisable () {
			// Unregisters from the same SkeletonUtility found in OnEnable.
			skeletonUtility.UnregisterConstraint(this);
		}

		public abstract void DoUpdate ();
	}
}
