// Spine runtime stand-in: not the Spine runtime. Only the members that the game's scripts call;
// nothing is drawn. The types that the project's own Spine signatures merely name are empty.
using System.Collections.Generic;
using UnityEngine;

namespace Spine {
	public class Skeleton { }
	public class AnimationState { }
	public class ExposedList<T> { }
	public class Event { }
	public class AtlasPage { }
	public class Skin { }
	public class RegionAttachment { }
	public class MeshAttachment { }
	public class BoundingBoxAttachment { }
	public class PathAttachment { }
	public class PointAttachment { }
	public class ClippingAttachment { }
}

namespace Spine.Unity {
	public class MeshGenerator { }

	public class SkeletonDataAsset : Object { }

	public class SkeletonAnimator : MonoBehaviour {
		public SkeletonDataAsset skeletonDataAsset;
		/// <summary>The asset that the current skeleton was built from.</summary>
		public SkeletonDataAsset skeletonBuiltFrom;
		public Skeleton skeleton;

		/// <summary>Builds the skeleton anew from skeletonDataAsset (when overwrite is set or none is built yet).</summary>
		public void Initialize(bool overwrite) {
			if (!overwrite && skeleton != null) return;
			skeleton = new Skeleton();
			skeletonBuiltFrom = skeletonDataAsset;
		}
	}

	public class SkeletonUtilityBone : MonoBehaviour { }

	/// <summary>Keeps the registered constraints and runs each one's DoUpdate every frame.</summary>
	public class SkeletonUtility : MonoBehaviour {
		public readonly List<SkeletonUtilityConstraint> constraints = new List<SkeletonUtilityConstraint>();
		public void RegisterConstraint(SkeletonUtilityConstraint constraint) => constraints.Add(constraint);
		public void UnregisterConstraint(SkeletonUtilityConstraint constraint) => constraints.Remove(constraint);
		void Update() => constraints.ForEach(c => c.DoUpdate());
	}
}
