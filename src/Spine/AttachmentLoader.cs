using System;

namespace Spine {
	/// <summary>
	/// Creates a skin's attachments. Only region and mesh attachments get a path, because only they
	/// use atlas images.
	/// </summary>
	public interface AttachmentLoader {
		/// @return May be null to not load an attachment.
		/// @param path The path for the region attachment as defined by the Skin.
		RegionAttachment NewRegionAttachment (Skin skin, String name, String path);

		/// @return May be null to not load an attachment.
		/// @param path The path for the mesh attachment as defined by the Skin.
		MeshAttachment NewMeshAttachment (Skin skin, String name, String path);

		/// @return May be null to not load an attachment.
		BoundingBoxAttachment NewBoundingBoxAttachment (Skin skin, String name);

		/// @return May be null to not load an attachment.
		PathAttachment NewPathAttachment (Skin skin, String name);

		/// @return May be null to not load an attachment.
		PointAttachment NewPointAttachment (Skin skin, String name);

		/// @return May be null to not load an attachment.
		ClippingAttachment NewClippingAttachment (Skin skin, String name);
	}
}
