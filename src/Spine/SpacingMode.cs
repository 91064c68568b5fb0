/*
 * Three spacing modes, Length, Fixed and Percent; Length is value zero.
 */
namespace Spine {
	public enum SpacingMode {
		Length, Fixed, Percent
	}
}
