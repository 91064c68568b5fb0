/*
 * Whether a position is a fixed value or a percentage.
 */
namespace Spine {
	public enum PositionMode {
		Fixed, Percent
	}
}
