/*
 * Texture filtering choices, from nearest and linear to several mipmap combinations.
 */
namespace Spine {
	public enum TextureFilter {
		Nearest,
		Linear,
		MipMap,
		MipMapNearestNearest,
		MipMapLinearNearest,
		MipMapNearestLinear,
		MipMapLinearLinear
	}
}
