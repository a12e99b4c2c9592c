/*
 * Shows the body of an incoming push message in a splash alert panel. Call
 * RegisterPushNotification first; it hooks the message handlers once Firebase reports its
 * dependencies available. OnMessageReceived then fills and shows the panel, and the OK button
 * hides it.
 */
using Firebase;
using Firebase.Messaging;
using UnityEngine;
using UnityEngine.UI;

public class KpFirebaseManager : MonoBehaviour
{
    public static KpFirebaseManager Instance;
    public GameObject SplashNotificationAlert;
    public Text TxtDescription;
    public Button BtnOk;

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

    void Start()
    {
        // The OK button only hides the panel; the description text stays until the next message
        // overwrites it.
        BtnOk.onClick.AddListener(() =>
        {
            SplashNotificationAlert.gameObject.SetActive(false);
        });
    }

    public void RegisterPushNotification()
    {
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            // With any other dependency status no handlers are attached, so tokens and messages go
            // unhandled.
            if (task.Result == DependencyStatus.Available)
            {
                FirebaseMessaging.TokenReceived += OnTokenReceived;
                FirebaseMessaging.MessageReceived += OnMessageReceived;
            }
        });
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
    }

    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        if (e != null)
        {
            if (e.Message != null)
            {
                if (e.Message.Notification != null)
                {
                    if (e.Message.Notification.Body != null)
                    {
                        // Messages without a notification, or with a null or empty body, are
                        // ignored and leave the panel as it is.
                        if (e.Message.Notification.Body.Length > 0)
                        {
                            ShowSplashNotification();
                            TxtDescription.text = e.Message.Notification.Body;
                        }
                    }
                }
            }
        }
    }

    void ShowSplashNotification()
    {
        // Any orientation other than Portrait, including landscape, takes the second offsets;
        // equal min and max offsets size the panel to its anchor area, shifted by that vector.
        if (Screen.orientation == ScreenOrientation.Portrait)
        {
            SplashNotificationAlert.GetComponent<RectTransform>().offsetMin = new Vector2(250, 1300);
            SplashNotificationAlert.GetComponent<RectTransform>().offsetMax = new Vector2(250, 1300);
            SplashNotificationAlert.SetActive(true);
        }
        else
        {
            SplashNotificationAlert.GetComponent<RectTransform>().offsetMin = new Vector2(550, 200);
            SplashNotificationAlert.GetComponent<RectTransform>().offsetMax = new Vector2(550, 200);
            SplashNotificationAlert.SetActive(true);
        }
    }
}
