/*
 * Names the seven attachment kinds a skeleton attachment can take.
 */
namespace Spine {
	public enum AttachmentType {
		Region,
		Boundingbox,
		Mesh,
		Linkedmesh,
		Path,
		Point,
		Clipping
	}
}
