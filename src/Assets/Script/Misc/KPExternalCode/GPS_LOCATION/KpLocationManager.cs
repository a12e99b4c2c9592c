/*
 * Reads one GPS fix on iOS or Android and stores it as strings in KpGlobalData. FetchLocation
 * starts a coroutine that starts the location service, polls while it initializes, copies the last
 * reading and stops the service. The isLocationUpdating flag blocks a second run until that
 * coroutine ends, whichever way it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;

public class KpLocationManager : MonoBehaviour
{
    public static KpLocationManager Instance;
    bool isLocationUpdating = false;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public void FetchLocation()
    {
        if (!isLocationUpdating)
        {
            if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") || KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID"))
            {
                isLocationUpdating = true;
                StartCoroutine(StartLocationUpdate());
            }
        }
    }

    IEnumerator StartLocationUpdate()
    {
        if (!Input.location.isEnabledByUser)
        {
            isLocationUpdating = false;
            yield break;
        }

        // Asks for 1 m accuracy, with updates every 0.1 m of movement.
        Input.location.Start(1.0f, 0.1f);

        int maxWait = 20;
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1.0f);
            maxWait--;
        }

        // maxWait hits 0 only after 20 one-second waits; that counts as a timeout and stops the
        // service.
        if (maxWait < 1)
        {
            Input.location.Stop();
            isLocationUpdating = false;
            yield break;
        }

        if (Input.location.status == LocationServiceStatus.Failed)
        {
            Input.location.Stop();
            isLocationUpdating = false;
            yield break;
        }

        else
        {
            // Overwrites the "0" defaults in KpGlobalData.
            KpGlobalData.latitude = Input.location.lastData.latitude.ToString();
            KpGlobalData.longitude = Input.location.lastData.longitude.ToString();

            Input.location.Stop();
            isLocationUpdating = false;
        }

    }

    /// <summary>
    /// Returns false and opens the Android permission prompt when fine location is not granted. The
    /// user's answer does not change this return value, so callers must check again later.
    /// </summary>
    public bool hasUserAuthorizedPermission_Request_If_Not()
    {
        bool hasPermission = true;
        if (!Permission.HasUserAuthorizedPermission(Permission.FineLocation))
        {
            hasPermission = false;
            Permission.RequestUserPermission(Permission.FineLocation);
        }
        return hasPermission;
    }

    public bool isLocationAllowedInDeviceSettings()
    {
        if (Input.location.isEnabledByUser)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
