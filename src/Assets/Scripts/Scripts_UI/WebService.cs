/*
 * Sends HTTP requests with Unity's WWW class inside a coroutine on a component added through
 * Create. Each result goes to a stored callback: true with the response text on success, or false
 * with the error text. FetchProfile appends a session id to a player-details URL and starts the
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class WebService : MonoBehaviour {

    /// <summary>
    /// Only one callback is stored, so a second request started before the first finishes makes
    /// both results go to the newer callback.
    /// </summary>
    Action<bool, string> Callback;

    public static WebService Create(GameObject pGameObject)
    {
        return pGameObject.AddComponent<WebService>();
    }

    public void FetchProfile(string pSessionId , Action<bool, string> pCallback)
    {
        this.Callback = pCallback;
		string url = "https://rummy.example/mobile_app/api/getPlayerDetails/" + pSessionId;
        StartCoroutine(getWWW(url));
    }

    IEnumerator getWWW(string url) {

        Dictionary<string, string> postHeader = new Dictionary<string, string>();
        postHeader.Add("Content-Type", "application/json");

        // With a null body, WWW sends a GET; the Content-Type header is attached anyway.
        var wwwPostRequest = new WWW(url, null, postHeader);
        yield return wwwPostRequest;

        // An empty or null error string is the only test for success.
        if (string.IsNullOrEmpty(wwwPostRequest.error))
        {
            Callback(true, wwwPostRequest.text);
        }
        else
        {
            Callback(false, wwwPostRequest.error);
        }
        wwwPostRequest.Dispose();
    }

    IEnumerator postWWW(string url, string json)
    {
        Dictionary<string, string> postHeader = new Dictionary<string, string>();
        postHeader.Add("Content-Type", "application/json");

        // ASCII encoding turns any non-ASCII character in the JSON into '?'.
        byte[] body = Encoding.ASCII.GetBytes(json.ToCharArray());

        var wwwPostRequest = new WWW(url, body, postHeader);
        yield return wwwPostRequest;

        if (string.IsNullOrEmpty(wwwPostRequest.error))
        {
            Callback(true , wwwPostRequest.text);
        }
        else
        {
            Callback(false , wwwPostRequest.error);
        }
        wwwPostRequest.Dispose();
    }
}
