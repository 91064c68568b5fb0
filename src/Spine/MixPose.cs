/*
 * Which pose Timeline.Apply mixes from: setup, current, or current layered.
 */
namespace Spine {
	public enum MixPose {
		Setup,
		Current,
		CurrentLayered
	}
}
