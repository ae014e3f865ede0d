/*
 * Six tweener tags; declaration order gives each its integer value, starting at zero.
 */
namespace Valratra.Utils {
	public enum TweenerTags {
		PLAY_ON_ENABLE,
		PANEL_OPEN,
		PANEL_CLOSE,
		CUSTOM_ENTER,
		CUSTOM_EXIT,
		CUSTOM_1
	}
}
