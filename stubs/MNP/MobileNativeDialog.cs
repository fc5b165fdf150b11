// Stand-in for the native dialog plug-in (MobileNativePopUps): the dialog prints its question and waits for the
// person's answer, which the host hands in through Answer; then OnComplete fires with it.
using System;
using UnityEngine;

public class MobileNativeDialog
{
    static MobileNativeDialog open;

    public event Action<MNDialogResult> OnComplete;

    public MobileNativeDialog(string title, string message)
    {
        Debug.Log("[dialog] " + title + ": " + message + " (yes / no)");
        open = this;
    }

    public static void Answer(MNDialogResult result)
    {
        MobileNativeDialog dialog = open;
        open = null;
        if (dialog != null && dialog.OnComplete != null) dialog.OnComplete(result);
    }
}
