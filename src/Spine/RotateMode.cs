/*
 * Three rotate modes, Tangent, Chain and ChainScale; Tangent is value zero.
 */
namespace Spine {
	public enum RotateMode {
		Tangent, Chain, ChainScale
	}
}
