// Stand-in for the UniAndroidPermission plug-in and Android's permission dialog: a permission is
// refused until it is requested; a request is granted, as by a user tapping Allow.
using System;
using System.Collections.Generic;

public enum AndroidPermission { RECORD_AUDIO, READ_EXTERNAL_STORAGE }

public static class UniAndroidPermission
{
    internal static readonly HashSet<AndroidPermission> granted = new HashSet<AndroidPermission>();

    public static bool IsPermitted(AndroidPermission permission) { return granted.Contains(permission); }

    public static void RequestPermission(AndroidPermission permission, Action onAllow, Action onDeny, Action onDenyAndNeverAskAgain)
    {
        Console.WriteLine("permission: " + permission + " allowed");
        granted.Add(permission);
        onAllow();
    }
}
