/*
 * A camera that eases each LateUpdate toward the target's position plus offset, clamped per axis
 * between min and max.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class ConstrainedCamera : MonoBehaviour {

		public Transform target;
		public Vector3 offset;
		public Vector3 min;
		public Vector3 max;
		/// <summary>
		/// The per-frame Lerp factor is smoothing × deltaTime, so 5 at 60 fps closes about 8% of
		/// the remaining gap.
		/// </summary>
		public float smoothing = 5;

		void LateUpdate () {
			// Camera follow
			var targetPosition = target.position + offset;

			// Clamp target position
			targetPosition.x = Mathf.Clamp(targetPosition.x, min.x, max.x);
			targetPosition.y = Mathf.Clamp(targetPosition.y, min.y, max.y);
			targetPosition.z = Mathf.Clamp(targetPosition.z, min.z, max.z);

			// apply the target position
			transform.position = Vector3.Lerp(transform.position, targetPosition, smoothing * Time.deltaTime);
		}
	}
}
