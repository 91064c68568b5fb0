/*
 * Three body states for the beginner example: idle, running or jumping.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

namespace Spine.Unity.Examples {
	public enum SpineBeginnerBodyState {
		Idle,
		Running,
		Jumping
	}


}
