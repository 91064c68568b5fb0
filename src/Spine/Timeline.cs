namespace Spine {
	public interface Timeline {
		/// <summary>
		/// Identifies the property this timeline drives, so timelines touching the same property
		/// can be matched during mixing.
		/// </summary>
		int PropertyId { get; }

		/// <param name="lastTime">May be less than zero to mean "all keyframes before and including `time`" (these must be applied with no alpha).</param>
		/// <param name="events">May be null.</param>
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha, MixPose pose, MixDirection direction);
	}
}
