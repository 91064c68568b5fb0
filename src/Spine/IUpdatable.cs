/*
 * Minimal contract of one parameterless Update method, extended by IConstraint.
 */
namespace Spine {
	public interface IUpdatable {
		void Update ();
	}
}
