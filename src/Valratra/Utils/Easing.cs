/*
 * Easing kinds; Linear, the only member, has the underlying value zero.
 */
namespace Valratra.Utils {
	public enum Easing {
		Linear
	}
}
