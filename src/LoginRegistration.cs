/*
 * Runs a login and registration screen as a small state machine drawn with immediate-mode GUI.
 * Update and OnGUI both switch on currentState, so each state has a per-frame logic step and a
 * drawing step. Network work runs in coroutines that post forms to server pages, wait for the
 * reply, and write the outcome into result fields and the connection state, which later frames
 * read. A fresh component starts in the Connecting scene state with the connection also
 * Connecting, so the first Update starts the ping. A successful login stores the session token and
 * user name in static fields, which outlive this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoginRegistration : MonoBehaviour
{
    #region Enums
    /// <summary>
    /// Written by the coroutines. ServerDown comes only from a "404 Not Found" error, and it is
    /// acted on only while the scene is in Connecting.
    /// </summary>
    public enum ConnectionState{Disconnected, Connecting, Connected, ServerDown}
    /// <summary>
    /// Selects which update and draw methods run. States without their own case fall to the empty
    /// unconnected update and, in OnGUI, to the Not connected screen.
    /// </summary>
    private enum SceneState{Connecting, Connected, Unconnected, Login, LoggedIn, Registering, Registered}

    /// <summary>
    /// Picks which panel the Login screen draws; LoggingIn also keeps the dots moving.
    /// </summary>
    public enum LoginResult{None, Login, LoggingIn, LogInSuccessful, LogInFailed, LogInPasswordFailed, LogInUserDoesntExist}
    /// <summary>
    /// Picks the Register screen's panel. Only the Login, Already Registered and retry buttons set
    /// it back to None.
    /// </summary>
    private enum RegistrationResult {None, Registering, Failed, Successful}
    #endregion

    private readonly string PHPCONNECTION = "https://www.game-server.example/game_network/gameconnection/checkconnection.php";
    private readonly string PHPLOGOUT = "https://www.game-server.example/game_network/gameconnection/logout.php";
    private readonly string PHPLOGIN = "https://www.game-server.example/game_network/gameconnection/login.php";
    private readonly string PHPREGISTER = "https://www.game-server.example/game_network/gameconnection/register.php";

    /// <summary>
    /// Filled from a successful login reply and set back to null only by a successful logout.
    /// </summary>
    public static string SESSIONTOKEN = null;
    public static string SESSIONUSER = null;
    private RegistrationResult _registrationResult;
    //debug
    private int _dotNumber = 0;
    /// <summary>
    /// Time.time of the last dot step, so CountDots adds at most one dot every half second.
    /// </summary>
    private float _lastDotTime = 0;
    /// <summary>
    /// Every DM call appends here. The console draws the list newest first, and Clear Log empties
    /// it.
    /// </summary>
    private List<string> _debugMessages = new List<string>();
    #region LoginFields
    private string _loginName = string.Empty;
    private string _password = string.Empty;
    /// <summary>
    /// Starts at Login so the form shows as soon as the Login state is reached.
    /// </summary>
    private LoginResult _loginresult = LoginResult.Login;
    #endregion

    #region Registration
    private string _rusername = string.Empty;
    private string _rpassword1 = string.Empty;
    private string _rpassword2 = string.Empty;
    private string _remail = string.Empty;
    #endregion

    /// <summary>
    /// Starts at Connecting so the first Update in the Connecting state starts the ping.
    /// </summary>
    private ConnectionState _currentConnection = ConnectionState.Connecting;
    /// <summary>
    /// Makes CheckConnection start only once per connect attempt; the Connect button resets it.
    /// </summary>
    private bool _hasPinged = false;
    /// <summary>
    /// True while a logout request is in flight.
    /// </summary>
    private bool _loggingout = false;
    private SceneState currentState;

    Vector2 _debugScrollPosition;
    private bool _debughide = false;

    /// <summary>
    /// When both this and DEBUGPASSWORD are non-empty, a successful connection logs in with them at
    /// once instead of showing the form.
    /// </summary>
    public string DEBUGNAME = string.Empty;
    public string DEBUGPASSWORD = string.Empty;
    #region Debug
    /// <summary>
    /// Called after the centred area has closed, so it lays out outside that area rather than in
    /// the centred panel.
    /// </summary>
    void DebugConsole()
    {
        if (!_debughide)
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Hide Debug Console"))
                _debughide = true;
            if (GUILayout.Button("Clear Log"))
                _debugMessages.Clear();
            if (GUILayout.Button("Save Log"))
            {
            }
            GUILayout.EndHorizontal();
            _debugScrollPosition = GUILayout.BeginScrollView(_debugScrollPosition, GUILayout.Height(100),GUILayout.Width(400));
            // Walks the list backwards so the newest message is drawn first; each line keeps its
            // list index as a prefix.
            for (int i = _debugMessages.Count - 1; i >= 0; i--)
            {
                GUILayout.Label(i + ": " + _debugMessages[i]);
            }
            GUILayout.EndScrollView();
        }
        else
        {
            if (GUILayout.Button("Show Debug Console"))
                _debughide = false;
        }        
    }

    /// <summary>
    /// Appends a line to the debug console list; only the Clear Log button removes entries.
    /// </summary>
    private void DM(string message)
    {
        _debugMessages.Add(message);
    }

    #endregion
    #region Monobehaviours
    private void Update()
    {
        // Only Connecting and Login have per-frame logic; every other state runs the empty
        // unconnected step.
        switch (currentState)
        {
            case SceneState.Connecting:
                StateConnectingUpdate();
                break;
            case SceneState.Login:
                StateLoginUpdate();
                break;
            default:
                StateUnconnectedUpdate();
                break;
        }
    }

    private void OnGUI()
    {
        // Flexible spaces on both sides of the horizontal and vertical groups centre the state's
        // panel on the screen.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        switch (currentState)
        {
            case SceneState.Connecting:
                StateConnectingGUI();
                break;
            case SceneState.Login:
                StateLoginGUI();
                break;
            case SceneState.LoggedIn:
                StateLoggedInGUI();
                break;
            case SceneState.Registering:
                StateRegisteringGUI();
                break;
            default:
                StateUnconnectedGUI();
                break;
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
        DebugConsole();
    }        
    #endregion

    #region CurrentStateLogic
    private void StateConnectingUpdate()
    {
        // ServerDown is tested before the switch, while Disconnected reaches the default case.
        // Both end in Unconnected, which shows the Connect button.
        if (_currentConnection == ConnectionState.ServerDown)
        {
            currentState = SceneState.Unconnected;
        }
        else
        {
            switch (_currentConnection)
            {
                case ConnectionState.Connected:
                    // Debug login skips the form: the state is set to LoggingIn first, so the dots
                    // show while the request runs.
                    if (DEBUGPASSWORD != string.Empty && DEBUGNAME != string.Empty)
                    {
                        DM("Attempt DEBUG Login");
                        _loginresult = LoginResult.LoggingIn;
                        currentState = SceneState.Login;
                        StartCoroutine(AttemptLogin(DEBUGNAME,DEBUGPASSWORD));
                    }
                    else
                    {
                        _loginresult = LoginResult.Login;
                        currentState = SceneState.Login;
                    }                    
                    break;
                case ConnectionState.Connecting:
                    // The ping starts once. Later frames only advance the dots until
                    // CheckConnection changes _currentConnection.
                    if (!_hasPinged)
                    {
                        _hasPinged = true;
                        StartCoroutine(CheckConnection());
                        _currentConnection = ConnectionState.Connecting;
                    }
                    // The dots animate only while the connection is still Connecting.
                    CountDots();
                    break;
                default:
                    currentState = SceneState.Unconnected;
                    break;
            }
        }
    }

    private void CountDots()
    {
        // Example: with the last step at 2.6 and Time.time at 3.2, the count goes up. It counts 0
        // to 5, then wraps to 0, so the label shows zero to five dots.
        if (Time.time > _lastDotTime + 0.5f)
        {
            _dotNumber++;
            if (_dotNumber > 5)
                _dotNumber = 0;
            _lastDotTime = Time.time;
        }
    }

    private void StateLoginUpdate()
    {
        // Dots move only while a login request is pending.
        if (_loginresult == LoginResult.LoggingIn)
            CountDots();
    }

    private void StateUnconnectedUpdate()
    {
    }
    #endregion
    #region GUIStates
    private void StateConnectingGUI()
    {
        GUILayout.Box("Connecting Screen", GUILayout.Width(200));
        string connecting = "Connecting";
        // Appends one dot per count, so a count of 3 gives "Connecting...".
        for (int i = 0; i < _dotNumber; i++)
        {
            connecting += ".";
        }
        GUILayout.Box(connecting);
    }

    /// <summary>
    /// Each login result draws its own panel. The three error panels offer the same buttons, and
    /// Login there only returns to the empty form rather than sending a request.
    /// </summary>
    private void StateLoginGUI()
    {
        GUILayout.Box("Login Screen", GUILayout.Width(200));
        if (_loginresult == LoginResult.Login)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("Username");
            _loginName = GUILayout.TextField(_loginName, GUILayout.Width(130));
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Password");
            // PasswordField masks input with '*' and caps it at 20 characters; the registration
            // fields use the same limit.
            _password = GUILayout.PasswordField(_password, '*', 20, GUILayout.Width(130));
            GUILayout.EndHorizontal();

            if (GUILayout.Button("Login"))
            {
                DM("Attempt Login");
                _loginresult = LoginResult.LoggingIn;
                // The request gets the current text. The coroutine clears both fields when it
                // finishes, whatever the reply.
                StartCoroutine(AttemptLogin(_loginName,_password));
            }
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Forgotten Details"))
            {
            }
            if (GUILayout.Button("Register?"))
            {
                currentState = SceneState.Registering;
            }
            GUILayout.EndHorizontal();
        }
        else if (_loginresult == LoginResult.LoggingIn)
        {
            string loggingIn = "Logging in";
            for (int i = 0; i < _dotNumber; i++)
            {
                loggingIn += ".";
            }
            GUILayout.Box(loggingIn);
        }
        else if (_loginresult == LoginResult.LogInUserDoesntExist)
        {
            // Word wrap is switched on only around this box and then off again, because GUI.skin
            // is shared by every box drawn later in the frame.
            GUI.skin.box.wordWrap = true;
            GUILayout.Box("User does not exist! If you have recently registered, check that you have verified the username by clicking the link in your email", GUILayout.Width(200), GUILayout.Height(80));
            GUI.skin.box.wordWrap = false;
            if (GUILayout.Button("Login"))
            {
                DM("Attempt Login");
                _loginresult = LoginResult.Login;
            }
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Forgotten Details"))
            {
            }
            if (GUILayout.Button("Register?"))
            {
                currentState = SceneState.Registering;
            }
            GUILayout.EndHorizontal();
        }
        else if (_loginresult == LoginResult.LogInFailed)
        {
            GUI.skin.box.wordWrap = true;
            GUILayout.Box("Login failed for some reason, try again.", GUILayout.Width(200), GUILayout.Height(40));
            GUI.skin.box.wordWrap = false;
            if (GUILayout.Button("Login"))
            {
                DM("Attempt Login");
                _loginresult = LoginResult.Login;
            }
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Forgotten Details"))
            {
            }
            if (GUILayout.Button("Register?"))
            {
                currentState = SceneState.Registering;
            }
            GUILayout.EndHorizontal();
        }
        else if (_loginresult == LoginResult.LogInPasswordFailed)
        {
            GUI.skin.box.wordWrap = true;
            GUILayout.Box("Username or Password are incorrect", GUILayout.Width(200), GUILayout.Height(40));
            GUI.skin.box.wordWrap = false;
            if (GUILayout.Button("Login"))
            {
                DM("Attempt Login");
                _loginresult = LoginResult.Login;
            }
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Forgotten Details"))
            {
            }
            if (GUILayout.Button("Register?"))
            {
                currentState = SceneState.Registering;
            }
            GUILayout.EndHorizontal();
        }
    }

    private void StateLoggedInGUI()
    {
        GUILayout.Box("User account panel");

        GUILayout.Label("Username: " + SESSIONUSER);
        GUILayout.Label("Session Key: " + SESSIONTOKEN);
        // The button is drawn every frame. _loggingout stops a second click from starting another
        // logout before the first one ends.
        if (GUILayout.Button("Log out") && !_loggingout)
        {
            _loggingout = true;
            StartCoroutine(AttemptLogout());
        }
    }

    
    private void StateRegisteringGUI()
    {
        GUILayout.Box("Register Screen", GUILayout.Width(240));
        // The form shows only while no registration is pending or finished.
        if (_registrationResult == RegistrationResult.None)
        {
            /*
                Username
                Password
                Email
             */
            GUILayout.BeginHorizontal();
            GUILayout.Label("User Name");
            _rusername = GUILayout.TextField(_rusername, GUILayout.Width(130));
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Password");
            _rpassword1 = GUILayout.PasswordField(_rpassword1, '*', 20, GUILayout.Width(130));
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Verify Password");
            _rpassword2 = GUILayout.PasswordField(_rpassword2, '*', 20, GUILayout.Width(130));
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Email");
            _remail = GUILayout.TextField(_remail, GUILayout.Width(130));
            GUILayout.EndHorizontal();

            if (GUILayout.Button("Register"))
            {
                // Registration starts only when both password fields match; otherwise the click
                // does nothing and the form stays as typed.
                if (_rpassword1 == _rpassword2)
                {
                    _registrationResult = RegistrationResult.Registering;
                    StartCoroutine(AttemptRegister(_rusername, _rpassword1,_remail));
                }
            }

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Already Registered?"))
            {
                // Resetting the result here makes the Login screen show the form and not a stale
                // error panel.
                _loginresult = LoginResult.Login;
                currentState = SceneState.Login;
            }
            GUILayout.EndHorizontal();
        }
        else if (_registrationResult == RegistrationResult.Registering)
        {
            GUILayout.Box("Registering");
        }
        else if (_registrationResult == RegistrationResult.Successful)
        {
            GUI.skin.box.wordWrap = true;
            GUILayout.Box("Successfully registered, verify your account using the email account provided.", GUILayout.Width(240), GUILayout.Height(60));
            GUI.skin.box.wordWrap = false;
            if (GUILayout.Button("Login"))
            {
                // Clearing the result first means a later visit to Register shows a fresh form.
                _registrationResult = RegistrationResult.None;
                _loginresult = LoginResult.Login;
                currentState = SceneState.Login;
            }
        }
        else
        {
            // Only the Failed result reaches this branch.
            GUILayout.Box("Failed to register user. Try again?");
            if (GUILayout.Button("Try and register?"))
            {
                _registrationResult = RegistrationResult.None;
                currentState = SceneState.Registering;
            }
        }
    }

    private void StateUnconnectedGUI()
    {
        GUILayout.Box("Not connected");
        if (GUILayout.Button("Connect?"))
        {
            // Clearing _hasPinged lets the next Update in Connecting start a fresh
            // CheckConnection.
            _hasPinged = false;
            _currentConnection = ConnectionState.Connecting;
            currentState = SceneState.Connecting;
        }
    }
    #endregion
    #region CoRoutines
    /// <summary>
    /// Posts the credentials and maps the reply text to a LoginResult. An unmatched reply, or any
    /// error, gives LogInFailed. The fields are cleared in every case.
    /// </summary>
    private IEnumerator AttemptLogin(string name, string pass)
    {
        DM("Attempting to log in as username " + name);
        WWWForm form = new WWWForm();
        form.AddField("username", name);
        form.AddField("password", pass);
        WWW www = new WWW(PHPLOGIN, form);
        // Yielding the WWW object resumes the coroutine once the request has finished, whether it
        // succeeded or failed.
        yield return www;
        if (www.error != null)
        {
            print(www.error);
            DM("WWW Error: " + www.error);
            // Only an exact "404 Not Found" error marks the server down. The Login state doesn't
            // read the connection, so the screen shows the LogInFailed panel.
            if (www.error.Equals("404 Not Found"))
            {
                DM("Connection to page not found");
                _currentConnection = ConnectionState.ServerDown;
            }
            _loginresult = LoginResult.LogInFailed;
        }
        else
        {
            DM("WWW Ok: " + www.text);
            // Order matters: the success prefix is checked first, then the exact replies, then the
            // password-failure substring.
            if (www.text.Contains("successful,"))
            {
                // Example: the reply "successful,abc123" leaves "abc123" as the token.
                SESSIONTOKEN = www.text.Replace("successful,", string.Empty); //remove success text and place it into the sessiontoken variable
                SESSIONUSER = name;
                currentState = SceneState.LoggedIn;
            }
            else if (www.text.Equals("failedlogin"))
            {
                _loginresult = LoginResult.LogInFailed;
                _password = string.Empty;
            }
            else if (www.text.Equals("Username does not exist!"))
            {
                _loginresult = LoginResult.LogInUserDoesntExist;
            }
            else if (www.text.Contains("failedloginpassword"))
            {
                _loginresult = LoginResult.LogInPasswordFailed;
            }
            else
            {
                _loginresult = LoginResult.LogInFailed;
            }
        }
        www.Dispose();
        _loginName = string.Empty;
        _password = string.Empty;
    }

    /// <summary>
    /// Posts the stored user and token. Only an exact "successful" reply clears the session and
    /// returns to the Login form; any other reply or an error leaves the user logged in.
    /// </summary>
    private IEnumerator AttemptLogout()
    {
        DM("Attempting to log out as username " + SESSIONUSER);
        WWWForm form = new WWWForm();
        form.AddField("username", SESSIONUSER);
        form.AddField("session", SESSIONTOKEN);
        WWW www = new WWW(PHPLOGOUT, form);
        yield return www;
        if (www.error != null)
        {
            DM("WWW Error: " + www.error);
            if (www.error.Equals("404 Not Found"))
            {
                DM("Connection to page not found");
                _currentConnection = ConnectionState.ServerDown;
            }
        }
        else
        {
            DM("WWW Ok: " + www.text);
            if (www.text.Equals("successful"))
            {
                SESSIONTOKEN = null;
                SESSIONUSER = null;
                _loginresult = LoginResult.Login;
                currentState = SceneState.Login;
            }
        }
        www.Dispose();
        // Reset after every outcome so the Log out button can start a new request.
        _loggingout = false;
    }

    /// <summary>
    /// Sends the username, password and email. Any reply containing "successfull" counts as success
    /// and clears the form fields. Otherwise the fields keep their text so the user can retry.
    /// </summary>
    private IEnumerator AttemptRegister(string pUsername, string pPass, string pEmail)
    {             
        DM("Attempting to register as username " + pUsername + " email: " + pEmail);
        WWWForm form = new WWWForm();
        form.AddField("username", pUsername);
        form.AddField("password", pPass);
        form.AddField("email", pEmail);
        WWW www = new WWW(PHPREGISTER, form);
        yield return www;
        if (www.error != null)
        {
            DM("WWW Error: " + www.error);
            if (www.error.Equals("404 Not Found"))
            {
                DM("Connection to page not found");
                _currentConnection = ConnectionState.ServerDown;
            }
            // Any request error counts as a failed registration.
            _registrationResult = RegistrationResult.Failed;
        }
        else
        {
            DM("WWW Ok: " + www.text);
            if (www.text.Contains("successfull"))
            {
                DM("Registered, go and verify through email.");
                _registrationResult = RegistrationResult.Successful;
                _rusername = string.Empty;
                _rpassword1 = string.Empty;
                _rpassword2 = string.Empty;
                _remail = string.Empty;
            }
            else
            {
                _registrationResult = RegistrationResult.Failed;
            }
        }
        www.Dispose();
    }    

    /// <summary>
    /// Plain GET with no form. An exact "Connected" reply, a reply containing the resolve-host
    /// text, or any error, changes the connection state. Any other reply leaves it at
    /// Connecting, so the dots keep cycling.
    /// </summary>
    private IEnumerator CheckConnection()
    {
        WWW www = new WWW(PHPCONNECTION);
        yield return www;
        DM(www.text);
        if (www.error != null)
        {
            DM("WWW Error: " + www.error);
            // Any error first sets Disconnected, and a 404 then overrides it with ServerDown.
            // StateConnectingUpdate turns both into the Unconnected screen.
            _currentConnection = ConnectionState.Disconnected;
            if (www.error.Equals("404 Not Found"))
            {
                DM("Connection to page not found");
                _currentConnection = ConnectionState.ServerDown;
            }
        }
        else
        {
            if (www.text.Equals("Connected"))
            {
                DM("Connected to website OK");
                _currentConnection = ConnectionState.Connected;
            }
            // Tested separately from the exact match, so this reply sets Disconnected even though
            // the request itself succeeded.
            if (www.text.Contains("Could not resolve host:"))
            {
                DM("Could not connect to website");
                _currentConnection = ConnectionState.Disconnected;
            }
        }
        www.Dispose();
    }
    #endregion    
}
