/*
 * Keeps a character's movement state. TryMove sets speed and facing, and Update then shifts the
 * object sideways by currentSpeed × moveSpeed per second. TryJump holds the Jumping state for
 * jumpDuration through a coroutine, and TryShoot raises ShootEvent at most once per shootInterval.
 */
using System.Collections;
using UnityEngine;

namespace Spine.Unity.Examples {
	/// <summary>
	/// The beginner example's model: SpineboyBeginnerInput drives it; the body state tells the view
	/// what to play.
	/// </summary>
	public class SpineboyBeginnerModel : MonoBehaviour {
		public SpineBeginnerBodyState state;
		public bool facingLeft;
		public float moveSpeed = 10f;
		public float currentSpeed;
		public float jumpDuration = 1.2f;
		public float shootInterval = 0.12f;
		float lastShootTime;
		public event System.Action ShootEvent;

		public void TryJump () {
			// A second jump during a jump is ignored, so the running timer is never restarted.
			if (state == SpineBeginnerBodyState.Jumping) return;
			StartCoroutine(JumpRoutine());
		}

		IEnumerator JumpRoutine () {
			state = SpineBeginnerBodyState.Jumping;
			yield return new WaitForSeconds(jumpDuration);
			state = SpineBeginnerBodyState.Idle;
		}

		public void TryShoot () {
			if (Time.time - lastShootTime > shootInterval) {
				lastShootTime = Time.time;
				if (ShootEvent != null) ShootEvent();
			}
		}

		public void TryMove (float speed) {
			currentSpeed = speed;
			if (speed != 0) facingLeft = speed < 0;
			// While jumping, the state stays Jumping whatever the speed; the coroutine sets Idle
			// when the jump ends.
			if (state != SpineBeginnerBodyState.Jumping)
				state = speed == 0 ? SpineBeginnerBodyState.Idle : SpineBeginnerBodyState.Running;
		}

		void Update () {
			transform.position += new Vector3(currentSpeed * moveSpeed * Time.deltaTime, 0f);
		}
	}
}
