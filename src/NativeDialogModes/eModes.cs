/*
 * Two named dialog modes with explicit values one and two.
 */
using UnityEngine;
using NativeDialogModes;

namespace NativeDialogModes {
	public enum eModes {
		WEBVIEW_DIALOG_MODE = 1,
		FAST_APP_SWITCH_SHARE_DIALOG = 2
	};
}
