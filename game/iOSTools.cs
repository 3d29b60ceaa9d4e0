/*
 * Reads the device model and language string from native functions linked into the app; in the
 * macOS editor no native call is made.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iOSTools{

    [DllImport("__Internal")]
    private static extern string _getModel();

    [DllImport("__Internal")]
    private static extern string _getLanguage();

    public static string GetDevicesModel() {
        if(Application.platform != RuntimePlatform.OSXEditor) {
            return _getModel();
        }

        // Callers must handle this null result.
        return null;
    }

    public static string GetLanguage() {
        if(Application.platform != RuntimePlatform.OSXEditor) {
            return _getLanguage();
        }

        // Same null result as the model lookup.
        return null;
    }
}
