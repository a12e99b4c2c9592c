/*
 * Hosts a single UniWebView that shows account, payment, help and tournament pages inside the app,
 * with a loading indicator while a page loads. On the first enable it adds the web view if none is
 * assigned, and attaches its event handlers once, guarded by isInitialized. ShowWebView maps a
 * page title to a path, optionally appends the session token, app version, location and extra
 * parameters, then loads the page. The view is sized and shown only when OnPageFinished fires.
 * HideWebView, the Escape key, a close message from the page and the view's own close request all
 * collapse the view and hide this object.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WebContainer : KpBaseMono
{
    public UniWebView webView;
    public GameObject parentObj;
    public Button btnBack;

    private RectTransform rectTransformBackButton;

    private Vector2 centerOfScreen;
    bool isInitialized;

    private string pageTitle;

    void Start()
    {
        // Replaces any existing loader with one parented to this object, so an indicator is
        // visible before the first page finishes.
        KpCommon_Mono_Functions.DestroyLoader();
        KpCommon_Mono_Functions.CreateLoader(gameObject.transform);
    }

    void Update()
    {
        // Escape, which is also the Android back key, closes the page only while this object is
        // active.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(gameObject.activeSelf){
                HideWebView();
            }
        }
    }

    public void InitWebView()
    {
        webView.gameObject.SetActive(true);
        webView.BackgroundColor = Color.clear;
        webView.SetHorizontalScrollBarEnabled(false);
        webView.SetVerticalScrollBarEnabled(false);
        // The view starts at full-screen size; HideWebView later shrinks the frame to zero, and
        // OnPageFinished restores it.
        webView.Frame = new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);

        // These are static UniWebView settings, so they apply globally rather than to this view
        // alone.
        UniWebView.SetJavaScriptEnabled(true);
        UniWebView.SetAllowJavaScriptOpenWindow(true);


        webView.OnKeyCodeReceived += delegate (UniWebView view, int keyCode)
        {
        };

        // A close request from the view goes through HideWebView, so the loader and this object
        // are hidden along with it.
        webView.OnShouldClose += delegate (UniWebView view)
        {
            HideWebView();
            return true;
        };

        webView.OnPageFinished += delegate (UniWebView webView, int statusCode, string url)
        {
            KpCommon_Mono_Functions.DestroyLoader();

            // The deposit page gets a white background; every other page keeps the clear
            // background that ShowWebView sets before each load.
            if (pageTitle.Equals("Add Cash"))
            {
                webView.BackgroundColor = Color.white;
            }

            // The full-screen frame is reapplied here because HideWebView zeroed it.
            webView.Frame = new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
            webView.UpdateFrame();
            webView.Show(true);
        };

        webView.OnPageErrorReceived += delegate (UniWebView webView, int statusCode, string url)
        {
            KpCommon_Mono_Functions.DestroyLoader();
        };

        webView.OnWebContentProcessTerminated += delegate (UniWebView webview)
        {
            Destroy(webview);
        };

        webView.OnMessageReceived += delegate (UniWebView view, UniWebViewMessage message)
        {
            // The page can ask to be closed by sending a UniWebView message whose path is exactly
            // close.
            if (message.Path != null && message.Path.Length > 0 && message.Path.Equals("close")){
                HideWebView();
            }
        };
    }

    /// <summary>
    /// title selects the page path, and an unmatched title falls back to the site root.
    /// isWithoutParams skips every query parameter. paramList is appended verbatim after the
    /// longitude, so it must begin with &amp; to stay a separate parameter.
    /// </summary>
    public void ShowWebView(string title, string paramList, bool isWithoutParams)
    {
        Show();
        KpCommon_Mono_Functions.DestroyLoader();
        KpCommon_Mono_Functions.CreateLoader(gameObject.transform);

        pageTitle = title;

        string webUrl = "https://cardclub.example/mobile_app/";

        if (title.Equals("Profile"))
        {
            webUrl = "https://cardclub.example/mobile_app/account";
        }
        else if (title.Equals("Brief"))
        {
            webUrl = "https://cardclub.example/mobile_app/account_overview";
        }
        else if (title.Equals("Transactions"))
        {
            webUrl = "https://cardclub.example/mobile_app/transactions";
        }
        else if (title.Equals("Add Cash"))
        {
            webUrl = "https://cardclub.example/mobile_app/deposit";
        }
        else if (title.Equals("Withdraw"))
        {
            webUrl = "https://cardclub.example/mobile_app/withdraw";
        }
        else if (title.Equals("Settings"))
        {
            webUrl = "https://cardclub.example/mobile_app/preferences";
        }
        else if (title.Equals("Documents"))
        {
            webUrl = "https://cardclub.example/mobile_app/uploaded_documents";
        }
        else if (title.Equals("WithDraw Transactions"))
        {
            webUrl = "https://cardclub.example/mobile_app/withdraw_transactions";
        }
        else if (title.Equals("Deposit History"))
        {
            webUrl = "https://cardclub.example/mobile_app/deposit_history";
        }
        else if (title.Equals("Reward Transactions"))
        {
            webUrl = "https://cardclub.example/mobile_app/rps_transactions";
        }
        else if (title.Equals("Bonus Transactions"))
        {
            webUrl = "https://cardclub.example/mobile_app/bonus_transactions";
        }
        else if (title.Equals("Invite Friend"))
        {
            webUrl = "https://cardclub.example/mobile_app/bring_a_friend";
        }
        else if (title.Equals("Promotion"))
        {
            webUrl = "https://cardclub.example/mobile_app/promotions";
        }
        else if (title.Equals("LEARN RUMMY"))
        {
            webUrl = "https://cardclub.example/mobile_app/how_to_play";
        }
        else if (title.Equals("Help"))
        {
            webUrl = "https://cardclub.example/mobile_app/help";
        }
        else if (title.Equals("GAME HELP"))
        {
            webUrl = "https://cardclub.example/mobile_app/help";
        }
        else if (title.Equals("GAME INFO"))
        {
            webUrl = "https://cardclub.example/mobile_app/how_to_play";
        }
        else if (title.Equals("NOTIFICATION"))
        {
            webUrl = "https://cardclub.example/mobile_app/notification";
        }
        else if (title.Equals("SUPPORT"))
        {
            webUrl = "https://cardclub.example/mobile_app/contact_us";
        }
        else if (title.Equals("REEDEM_RPS"))
        {
            webUrl = "https://cardclub.example/mobile_app/rps";
        }
        else if (title.Equals("Level Info"))
        {
            webUrl = "https://cardclub.example/mobile_app/level_info";
        }
        else if (title.Equals("Tournaments"))
        {
            webUrl = "https://cardclub.example/mobile_app/tournament_details";
        }
        else if (title.Equals("FORGOT_PWD"))
        {
            webUrl = "https://cardclub.example/mobile_app/forgot_password";
            
            // Cookies and cache are cleared before the forgot-password page loads, so nothing
            // stored from an earlier session is sent with it.
            UniWebView.ClearCookies();
            webView.CleanCache();
        }

        if (!isWithoutParams)
        {
            // The query carries the player's record id as access_token, plus the app version and
            // the stored coordinates; for example, a paramList of "&game=1" ends up after the long
            // value.
            webUrl = webUrl + "?access_token=" + KpGlobalData.Get_Self_RecordId() + "&source=unity_mobile_app&version_code=" + UnityEngine.Application.version;
            webUrl = webUrl + "&lat=" + KpGlobalData.latitude + "&long=" + KpGlobalData.longitude + paramList;
        }

        // Only the part before the first '?' is logged, which keeps the token and the location out
        // of the log.
        Debug.Log("webUrl :- " + webUrl.Split('?')[0]);

        webView.BackgroundColor = Color.clear;

        // Load only starts the request; the view becomes visible in OnPageFinished, and the loader
        // is removed there or in the error handler.
        webView.Load(webUrl);
    }

    public void HideWebView()
    {
        KpCommon_Mono_Functions.DestroyLoader();
        // The frame is shrunk to zero as well as hidden, and the base class's Hide then hides this
        // object.
        webView.Frame = new Rect(0, 0, 0, 0);
        webView.UpdateFrame();
        webView.Hide();

        Hide(false);
    }


    void OnEnable(){
        // Handlers are attached only on the first enable; without the isInitialized guard, each
        // re-enable would add every delegate again and run it more than once per event.
        if (webView == null)
        {
            webView = gameObject.AddComponent<UniWebView>();
            isInitialized = true;
            InitWebView();
        }
        else
        {
            if(!isInitialized){
                isInitialized = true;
                InitWebView();
            }

		}

    }

    void OnDisable(){

    }

}
