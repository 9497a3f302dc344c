/*
 * Persistent singleton offering deferred callbacks and device-wide values. Awake starts two
 * endless coroutines; each runs and clears its pending actions once per frame, one after the
 * frame's updates and the other at end of frame, and the static register methods add to these
 * queues. The static properties cache the country code and a device id, with the id falling back
 * through several sources.
 */
using UnityEngine;
using System.Collections;
using Cross;
using System;

public class Utility : Singleton<Utility> {

	#region MonoBehaviour拡張
    const string DeviceIdKey = "Utility.DeviceIdKey";

    Action lateUpdate;
    Action waitForEndOfFrame;

    new void Awake() {
        
        if (base.Awake()) return;
        
        StartCoroutine(this.UpdateLater());
        StartCoroutine(this.WaitForEndOfFrame());
    }

    void Start() {
        Debug.Log("CountryCode : " + CountryCode);
    }

    /// <summary>
    /// yield return null resumes after the frame's Update calls, so queued actions run at most once
    /// per frame.
    /// </summary>
    IEnumerator UpdateLater() {
        while (true) {
            yield return null;
            
            if(lateUpdate != null) {
                // Taken out before running, so an action registered while it runs waits for the
                // next pass instead of being cleared.
                Action action = lateUpdate;
                lateUpdate = null;
                action();
            }
        }
    }

    IEnumerator WaitForEndOfFrame() {
        while (true) {
            yield return new WaitForEndOfFrame();

            if (waitForEndOfFrame != null) {
                Action action = waitForEndOfFrame;
                waitForEndOfFrame = null;
                action();
            }
        }
    }

    public static void WaitForEndOfFrameRegister(Action action) {
        // Registrations are dropped when no Utility instance exists or the action is null.
        if (Utility.Instance == null || action == null) return;
        Utility.Instance.waitForEndOfFrame += action;
    }

    public static void WaitForLateUpdateRegister(Action action) {
        if (Utility.Instance == null || action == null) return;
        Utility.Instance.lateUpdate += action;
    }
    #endregion

    #region static
    public static bool Japanese {
        // The comparison is case-insensitive, so JP and jp both count as Japanese.
        get { return CountryCode.ToLower() == "jp"; }
    }

    static string deviceId = string.Empty;
    public static string DeviceId {
        get {
            // Sources are tried in order: the Android device id, the MAC address, then the value
            // saved under DeviceIdKey; the first non-empty one is cached for later calls.
            if(!string.IsNullOrEmpty(deviceId)) return deviceId;

            if(string.IsNullOrEmpty(deviceId)) deviceId = Cross.Android.UserData.DeviceId;

            if (string.IsNullOrEmpty(deviceId)) deviceId = Cross.Android.UserData.MacAddress;

            if (string.IsNullOrEmpty(deviceId)) deviceId = PlayerPrefs.GetString(DeviceIdKey, string.Empty);

            return deviceId;
        }
        set {
            deviceId = value;
            PlayerPrefs.SetString(DeviceIdKey, deviceId);
            PlayerPrefs.Save();
        }
    }

    static string countryCode = string.Empty;
    public static string CountryCode {
        get {
            // An empty result is not cached, so the lookup is repeated on the next read.
            if (!string.IsNullOrEmpty(countryCode)) return countryCode;

            countryCode = Cross.Android.UserData.CountryCode;

            return countryCode;
        }
    }
    #endregion
}
