/*
 * Internal list of timeline kinds, covering bone transforms, attachments, events, draw order and
 * constraints.
 */
namespace Spine {
	internal enum TimelineType {
		Rotate, Translate, Scale, Shear,
		Attachment, Color, Deform,
		Event,
		DrawOrder,
		IkConstraint, TransformConstraint,
		PathConstraintPosition, PathConstraintSpacing, PathConstraintMix,
		TwoColor
	}
}
