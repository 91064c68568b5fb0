/*
 * Forwards input each frame to the model: the raw horizontal axis to TryMove, a held attack to
 * TryShoot and a pressed jump to TryJump.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class SpineboyBeginnerInput : MonoBehaviour {
		public SpineboyBeginnerModel model;
		public string horizontalAxis = "Horizontal";
		public string attackButton = "Fire1";
		public string jumpButton = "Jump";

		/// <summary>
		/// In the editor, fills an empty model from the same GameObject.
		/// </summary>
		void OnValidate () {
			if (model == null)
				model = GetComponent<SpineboyBeginnerModel>();
		}

		void Update () {
			if (model == null) return;
			float horizontal = Input.GetAxisRaw(horizontalAxis);
			model.TryMove(horizontal);

			if (Input.GetButton(attackButton)) {
				model.TryShoot();
			}

			if (Input.GetButtonDown(jumpButton)) {
				model.TryJump();
			}
		}
	}
}
