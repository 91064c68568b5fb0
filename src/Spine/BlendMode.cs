/*
 * Four blend modes for compositing; Normal, as value zero, is the default.
 */
namespace Spine {
	public enum BlendMode {
		Normal,
		Additive,
		Multiply,
		Screen
	}
}
