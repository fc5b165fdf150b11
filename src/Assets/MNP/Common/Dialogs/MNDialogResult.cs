/*
 * Names six outcomes a dialog can report, including YES, NO and CLOSED.
 */
using UnityEngine;

public enum MNDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
