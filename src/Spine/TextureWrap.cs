/*
 * Three texture wrap modes; MirroredRepeat is the zero default.
 */
namespace Spine {
	public enum TextureWrap {
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}
}
