/*
 * Two-way direction, In or Out, passed to Timeline.Apply when mixing.
 */
namespace Spine {
	public enum MixDirection {
		In,
		Out
	}
}
