/*
 * An updatable constraint that also exposes an integer ordering value.
 */
namespace Spine {
	public interface IConstraint : IUpdatable {
		int Order { get; }
	}
}
