using UnityEngine;
using System.Collections;

// Logs *requests* to remote server
public class Analytics : MonoBehaviour
{

    private static Analytics _instance;

    // Network
    public static readonly string   PHPANALYTICS = "http://www.game-server.example/Terramental/terramental_network/gameconnection/analytic.php";
    public static readonly string PHPANALYTICSID = "http://www.game-server.example/Terramental/terramental_network/gameconnection/analyticid.php";

    private string uniqueID = string.Empty;
    private string response = "No response yet";

    public static Analytics GetInstance
    {
        get
        {
            // Creates a persistent host object on first use, so Log works with no scene setup.
            return _instance ?? (_instance = new GameObject("AnalyticsManager").AddComponent<Analytics>());
        }
    }

    void Awake()
    {
        // A second copy destroys itself so only one instance fetches an ID and logs.
        if (_instance != null && _instance != this)
        {
            DestroyImmediate(gameObject);
            return;
        }
        _instance = this;
        GetUniqueID();
        DontDestroyOnLoad(gameObject); // keeps around during level loads
    }

    void Start()
    {

    }

    // Gets a unique number from the DB
    void GetUniqueID()
    {
        StartCoroutine(GetUniqueIDRoutine());
    }
    IEnumerator GetUniqueIDRoutine()
    {
        WWWForm form = new WWWForm();
        WWW www = new WWW(PHPANALYTICSID, form);
        
        // Wait until we finish the request
        yield return www;

        if (www.error != null)
        {
            print(www.error);  // PHP is repsonding fail
        }
        else
        {
            print(www.text);
            // Until this reply arrives, logs go out with an empty token.
            uniqueID = www.text;
        }
    }

    // Global call
    public static void Log(string message)
    {
        Analytics a = Analytics.GetInstance;
        a.StartCoroutine(a.LogCoroutine(message));
    }

    // Logs the message ID and request
    IEnumerator LogCoroutine(string message)
    {
        WWWForm form = new WWWForm();
        form.AddField("message", message);
        form.AddField("token", uniqueID);
        WWW www = new WWW(PHPANALYTICS, form);

        // wait until we finish the request from the server
        yield return www;
        if (www.error != null)
        {
            print(www.error);  // PHP is repsonding fail
            // The last result only is kept; earlier replies are overwritten.
            response = "Error: " + www.error;
        }
        else
        {
            print(www.text);
            response = "Success: " + www.text;
        }
    }

}
