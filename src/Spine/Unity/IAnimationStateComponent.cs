/*
 * Contract for a component exposing its Spine AnimationState for reading.
 */
using Spine;

namespace Spine.Unity {
	public interface IAnimationStateComponent {
		AnimationState AnimationState { get; }
	}
}
