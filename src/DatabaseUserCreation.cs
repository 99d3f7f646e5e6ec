/*
 * Shows an IMGUI account panel that checks the game server on start and sends registration
 * requests. Start launches CheckConnection, and the Create User button launches AttemptRegister
 * with the username, first password and email fields. Both coroutines write progress lines and raw
 * server replies into _debugMessages, which the collapsible Debug Panel lists. Requests go out
 * through WWW, and each reply is judged by matching text in the response.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DatabaseUserCreation : MonoBehaviour {
  readonly string PHPCONNECTION = "http://www.game-server.example/Terramental/terramental_network/gameconnection/checkconnection.php";
  readonly string PHPLOGOUT = "http://www.game-server.example/Terramental/terramental_network/gameconnection/logout.php";
  readonly string PHPLOGIN = "https://www.game-server.example/Terramental/terramental_network/gameconnection/login.php";
  readonly string PHPREGISTER = "https://www.game-server.example/Terramental/terramental_network/gameconnection/register.php";

  bool showDebug = false;
  /// <summary>
  /// Every status line and raw server reply, kept for the whole session and shown in order in the
  /// debug panel.
  /// </summary>
  List<string> _debugMessages = new List<string>();
  Vector2 scrollDebug = Vector2.zero;
  Vector2 scrollPage = Vector2.zero;

  string usernameString = string.Empty;
  string emailString = string.Empty;
  string password1 = string.Empty;
  string password2 = string.Empty;

  string usernameCheckString = string.Empty;

  void Start () {
    StartCoroutine(CheckConnection());
  }

  void Update () {

  }


  void OnGUI() {

    // A fixed 600 by 640 outer scroll view holds the whole panel, with the debug view nested
    // inside it.
    scrollPage = GUILayout.BeginScrollView(scrollPage, GUILayout.Height(640), GUILayout.Width(600));
    if(GUILayout.Button("Debug Panel")) showDebug = !showDebug;

    if(showDebug) {
      scrollDebug =  GUILayout.BeginScrollView(scrollDebug, GUILayout.Height(150));
      foreach(string m in _debugMessages) {
        GUILayout.Label(m);
      }
      GUILayout.EndScrollView();
    }


      GUILayout.Box("Create New User");
      GUILayout.BeginHorizontal();
        GUILayout.Label("Username");
        usernameString = GUILayout.TextField(usernameString, GUILayout.Width(150));
      GUILayout.EndHorizontal();

      GUILayout.BeginHorizontal();
        GUILayout.Label("Email");
        emailString = GUILayout.TextField(emailString, GUILayout.Width(150));
      GUILayout.EndHorizontal();

      GUILayout.BeginHorizontal();
        GUILayout.Label("Password");
        password1 = GUILayout.TextField(password1, GUILayout.Width(150));
      GUILayout.EndHorizontal();

      GUILayout.BeginHorizontal();
        GUILayout.Label("Verify Password");
        password2 = GUILayout.TextField(password2, GUILayout.Width(150));
      GUILayout.EndHorizontal();

      if(GUILayout.Button("Create User"))
        _debugMessages.Add(AttemptToCreateUser());


      GUILayout.Space(20);
      GUILayout.Box("Check User Stats");
      GUILayout.BeginHorizontal();
        GUILayout.Label("Username");
        usernameCheckString = GUILayout.TextField(usernameCheckString, GUILayout.Width(150));
      GUILayout.EndHorizontal();

      GUILayout.BeginHorizontal();
        if(GUILayout.Button("Clear Data")) {
        }
        if(GUILayout.Button("Update Data")) {
        }
      GUILayout.EndHorizontal();
      GUILayout.EndScrollView();

  }

  /// <summary>
  /// StartCoroutine runs AttemptRegister up to its first yield before returning, so the list gets
  /// its "Attempting to register" line before this method's return value is added.
  /// </summary>
  string AttemptToCreateUser() {
    StartCoroutine(AttemptRegister(usernameString, password1, emailString));


    return "Attempting to create user";
  }






  /// <summary>
  /// Sends a GET to the connection page and logs the raw reply first, then a status line for an
  /// exact "404 Not Found" error, an exact "Connected" body, or a body containing "Could not
  /// resolve host:". Any other reply leaves only the raw text. The request is disposed once it
  /// completes.
  /// </summary>
  IEnumerator CheckConnection() {
    WWW www = new WWW(PHPCONNECTION);
    yield return www;
    _debugMessages.Add(www.text);
    if(www.error != null) {
      _debugMessages.Add("WWW Error: "+www.error);
      if(www.error.Equals("404 Not Found")) {
        _debugMessages.Add("Connection to page not found");
      }
    } else {
      if(www.text.Equals("Connected")) {
       _debugMessages.Add("Connected to website OK");
      }
      if(www.text.Contains("Could not resolve host:")) {
       _debugMessages.Add("Could not connect to website");
      }
    }
    www.Dispose();
  }

  /// <summary>
  /// Posts the three fields as a form; success is judged only by the reply containing
  /// "successfull", so any other reply is logged as plain text.
  /// </summary>
  IEnumerator AttemptRegister(string pUsername, string pPass, string pEmail) {
  _debugMessages.Add("Attempting to register as username "+pUsername+" email: "+pEmail);

    WWWForm form = new WWWForm();
    form.AddField("username", pUsername);
    form.AddField("password", pPass);
    form.AddField("email", pEmail);

    WWW www = new WWW(PHPREGISTER, form);
    yield return www;

    if(www.error != null) { //Error occured making request
      _debugMessages.Add("WWW Error: "+www.error);
      if(www.error.Equals("404 Not Found")) {
        _debugMessages.Add("Connection to page not found");
      }
    } else { //Request returned.. hopefully true register
      _debugMessages.Add("WWW Ok: " + www.text);
      if(www.text.Contains("successfull")) {
        _debugMessages.Add("Registered, go and verify through email.");
      }
    }
    www.Dispose();
  }

}
