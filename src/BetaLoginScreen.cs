/*
 * Drives a beta sign-up and login menu. Click handlers swap which panel GameObject is active,
 * check the typed details and start coroutines that post forms to server endpoints. Each reply is
 * matched by substring to move to another panel, show the error panel or load the next scene.
 * currentPanel records the one shown panel, and errorPanelOnScreen makes several handlers ignore
 * clicks until the error panel is dismissed. The email and key kept from the beta-key step are
 * sent again by Register together with the username and password from the setup step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BetaLoginScreen : MonoBehaviour {

    //Singleton
    static BetaLoginScreen _instance;
    //Panels
    public GameObject startPanel;
    public GameObject loginPanel;
    public GameObject setupDetailsPanel;
    public GameObject successfulSetupPanel;
    public GameObject betaKeyPanel;
    /// <summary>
    /// Opened on top of whichever panel is active; changeOnScreenPanel never touches it, only
    /// showErrorPanel and ErrorPanelContinueClicked do.
    /// </summary>
    public GameObject errorPanel;

    //Different states
    private enum BetaLoginState
    {
        START,
        LOGIN,
        LOGINFAILED,
        BETAKEY,
        BETAKEYFAILED,
        SETUPDETAILS,
        SETUPDETAILSSUCCESSFUL
    }
    private BetaLoginState currentScene;
    private enum OnScreenPanel
    {
        STARTPANEL,
        LOGINPANEL,
        BETAACTIVATION,
        SETUPDETAILS,
        SUCCESSFULSETUP
    }
    /// <summary>
    /// Starts as STARTPANEL, the enum's default, so the first panel change hides startPanel; the
    /// tracking matches the screen only if the scene opens with just that panel active.
    /// </summary>
    private OnScreenPanel currentPanel;
    private enum ErrorMessageState
    {
        EMPTYFIELDS,
        SHORTUSERNAME,
        SHORTPASSWORD,
        DIFFERENTPASS,
        BETAKEYUNAVAILABLE,
        FAILEDLOGINPASSWORD,
        FAILEDREGISTRY
    }
    /// <summary>
    /// Each caller sets this right before calling showErrorPanel, so the initial value never
    /// decides a message.
    /// </summary>
    private ErrorMessageState currenterrorMessage = ErrorMessageState.SHORTUSERNAME;
    /// <summary>
    /// For FAILEDREGISTRY this keeps the server's reply, which Register stores before calling
    /// showErrorPanel; the other states overwrite it with fixed text.
    /// </summary>
    private string errorMessage;
    /// <summary>
    /// While true, the guarded click handlers do nothing, so the panel underneath can't change or
    /// send another request until Continue clears it.
    /// </summary>
    private bool errorPanelOnScreen = false;

    //General
    private string loginToken = string.Empty;
    //Web input fields
    public UIInput betaEmailAddress;
    public UILabel errorMessageLabel;
    public UIInput betaBetaKey;
    public UIInput setupDetailsUsername;
    public UIInput setupDetailsPassword;
    public UIInput setupDetailsVerifyPass;
    public UIInput loginUsername;
    public UIInput loginPassword;
    public string SuccessfulLoginScreen = string.Empty;

    //Account stuff
    private string email = string.Empty;
    private string betaKey = string.Empty;
    private string password = string.Empty;
    private string username = string.Empty;
    private string passwordVerify = string.Empty;
    public string TESTNAME = string.Empty;
    public string TESTPASS = string.Empty;

	// Use this for initialization
	void Start () {
        username = TESTNAME;
        password = TESTPASS;
        AudioController.PlayMusicPlaylist();
        // Instance stays null until Start runs, and BetaLoginScreenButtonScript calls through it
        // on every click.
        _instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public static BetaLoginScreen Instance
    {
        get
        {
            return _instance;
        }
    }
    #region MenuCalls
    //CLICK EVENTS 
    // START PANEL //
    public void StartPanelLoginClicked()
    {
        changeOnScreenPanel(OnScreenPanel.LOGINPANEL);
    }
    public void StartPanelActivateBetaKeyClicked()
    {
        changeOnScreenPanel(OnScreenPanel.BETAACTIVATION);
    }
    // BETA KEY PANEL //
    public void ActivateBetaKeyClicked()
    {
        if (!errorPanelOnScreen)
        {
            //Grab the beta key that was typed
            email = betaEmailAddress.text;
            // Both values are kept in fields because Register sends them again after the setup
            // details step.
            betaKey = betaBetaKey.text;

            StartCoroutine(VerifyBetaKey(email, betaKey));    
        }
    }
    public void CancelBetaKeyClicked()
    {
        if (!errorPanelOnScreen)
        {
            //Clear the text for memory sake
            betaEmailAddress.text = string.Empty;
            betaBetaKey.text = string.Empty;
            // Copying the emptied inputs keeps the stored email and key in step with what is on
            // screen.
            email = betaEmailAddress.text;
            betaKey = betaBetaKey.text;
            changeOnScreenPanel(OnScreenPanel.STARTPANEL);
        }
    }
    // SUCCESSFUL SETUP PANEL //
    public void SuccessfulSetupContinueClicked()
    {
        if (!errorPanelOnScreen)
        {
            changeOnScreenPanel(OnScreenPanel.STARTPANEL);
        }
    }
    // LOGIN PANEL //
    public void LoginClicked()
    {
        if (!errorPanelOnScreen)
        {
            //Grab the login details that were typed
            username = loginUsername.text;
            password = loginPassword.text;
            StartCoroutine(Login(username, password));
        }
    }
    public void CancelLoginClicked()
    {
        if (!errorPanelOnScreen)
        {
            //Clear the text for memory sake
            loginPassword.text = string.Empty;
            loginUsername.text = string.Empty;
            changeOnScreenPanel(OnScreenPanel.STARTPANEL);
        }
    }
    
    // ERROR PANEL //
    public void ErrorPanelContinueClicked()
    {
        // Unguarded because this is the handler that closes the error panel and clears the flag.
        errorPanelOnScreen = false;
        errorPanel.SetActive(false);
    }
    // SETUP DETAILS PANEL //
    public void setupAcceptDetailsClicked()
    {
        //Grab the details information
        username = setupDetailsUsername.text;
        password = setupDetailsPassword.text;
        passwordVerify = setupDetailsVerifyPass.text;
        // Checks run in order and each failure returns after showing its message, so only the
        // first problem is reported; empty fields are reported before a short username.
        bool valid = true;
        //ensure the stuff every bit is valid
        if (username == string.Empty || password == string.Empty || passwordVerify == string.Empty)
        {
            valid = false;
            currenterrorMessage = ErrorMessageState.EMPTYFIELDS;
            showErrorPanel();
            return;
        }
        // Lengths under 5 fail: "abcd" (4) shows SHORTUSERNAME while "abcde" passes; the password
        // check below uses the same limit.
        if (username.Length < 5)
        {
            valid = false;
            currenterrorMessage = ErrorMessageState.SHORTUSERNAME;
            showErrorPanel();
            return;
        }
        if (password.Length < 5)
        {
            valid = false;
            currenterrorMessage = ErrorMessageState.SHORTPASSWORD;
            showErrorPanel();
            return;
        }
        if (password != passwordVerify)
        {
            valid = false;
            currenterrorMessage = ErrorMessageState.DIFFERENTPASS;
            showErrorPanel();
            return;
        }
        if (valid == true)
        {
            //Send the details to create the users account
            StartCoroutine(Register(email, username, betaKey, password));
        }

    }
    public void cancelAcceptDetailsClicked()
    {
        //Clear the text for memory sake
        betaEmailAddress.text = string.Empty;
        betaBetaKey.text = string.Empty;
        setupDetailsUsername.text = string.Empty;
        setupDetailsPassword.text = string.Empty;
        setupDetailsVerifyPass.text = string.Empty;
        changeOnScreenPanel(OnScreenPanel.STARTPANEL);
    }





    #endregion MenuCalls

    #region SupportingFunctions
    /// <summary>
    /// Sets the label's text for the state, then opens the panel.
    /// </summary>
    void showErrorPanel()
    {
        // Each state sets fixed label text, except FAILEDREGISTRY, which shows whatever
        // errorMessage already holds.
        switch (currenterrorMessage)
        {
            case ErrorMessageState.DIFFERENTPASS:
                errorMessage = "Passwords do not match.";
                errorMessageLabel.text = errorMessage;
                break;
            case ErrorMessageState.EMPTYFIELDS:
                errorMessage = "Empty fields.";
                errorMessageLabel.text = errorMessage;
                break;
            case ErrorMessageState.SHORTPASSWORD:
                errorMessage = "Password must be longer than 5 characters!";
                errorMessageLabel.text = errorMessage;
                break;
            case ErrorMessageState.SHORTUSERNAME:
                errorMessage = " Username must be longer \n  than 5 characters!";
                errorMessageLabel.text = errorMessage;
                break;
            case ErrorMessageState.FAILEDLOGINPASSWORD:
                errorMessage = "Password failed.";
                errorMessageLabel.text = errorMessage;
                break;
            case ErrorMessageState.BETAKEYUNAVAILABLE:
                errorMessage = "Beta key unavailable.";
                errorMessageLabel.text = errorMessage;
                break;
            case ErrorMessageState.FAILEDREGISTRY:
                errorMessageLabel.text = errorMessage;
                break;
        }
        // The panel and the flag change together, so the guarded handlers stop responding as soon
        // as the panel appears.
        errorPanel.SetActive(true);
        errorPanelOnScreen = true;
    }
    /// <summary>
    /// Hides the panel recorded in currentPanel, then records and shows the new one; a panel
    /// activated any other way is not hidden here.
    /// </summary>
    void changeOnScreenPanel(OnScreenPanel newPanel)
    {
        //Deactivate current panel
        switch(currentPanel)
        {
            case OnScreenPanel.STARTPANEL:
                startPanel.SetActive(false);
                break;
            case OnScreenPanel.LOGINPANEL:
                loginPanel.SetActive(false);
                break;
            case OnScreenPanel.BETAACTIVATION:
                betaKeyPanel.SetActive(false);
                break;
            case OnScreenPanel.SETUPDETAILS:
                setupDetailsPanel.SetActive(false);
                break;
            case OnScreenPanel.SUCCESSFULSETUP:
                successfulSetupPanel.SetActive(false);
                break;
        }
        //Activate new panel
        currentPanel = newPanel;
        switch (currentPanel)
        {
            case OnScreenPanel.STARTPANEL:
                startPanel.SetActive(true);
                break;
            case OnScreenPanel.LOGINPANEL:
                loginPanel.SetActive(true);
                break;
            case OnScreenPanel.BETAACTIVATION:
                betaKeyPanel.SetActive(true);
                break;
            case OnScreenPanel.SETUPDETAILS:
                setupDetailsPanel.SetActive(true);
                break;
            case OnScreenPanel.SUCCESSFULSETUP:
                successfulSetupPanel.SetActive(true);
                break;
        }

    }

    #endregion SupportingFunctions

    #region WWWCalls
    /// <summary>
    /// A reply containing keyAvailable moves on to setup details; any other reply shows the
    /// unavailable-key error, and a network error is only logged and leaves the beta panel up.
    /// </summary>
    IEnumerator VerifyBetaKey(string email, string key)
    {
        print("Verifying key");
        WWWForm form = new WWWForm();
        form.AddField("email", email);
        form.AddField("betakey", betaKey);
        WWW www = new WWW(DatabaseManager.PHPVERIFYBETA, form);

        yield return www;

        if (www.error != null)
        {
            print(www.error);
        }
        else
        {
            if (www.text.Contains("keyAvailable"))
            {
                print("Worked");
                changeOnScreenPanel(OnScreenPanel.SETUPDETAILS);
            }
            else
            {
                currenterrorMessage = ErrorMessageState.BETAKEYUNAVAILABLE;
                showErrorPanel();
                print(www.text);
            }

        }
    }
    /// <summary>
    /// A reply such as "successful,abc" stores "abc" as the token. The username and token go to
    /// DatabaseManager before the next scene loads, so requests there can send the token. A reply
    /// containing failedloginpassword shows the error; any other reply or a network error leaves
    /// the login panel with no message.
    /// </summary>
    IEnumerator Login(string username, string password)
    {
        print("Logging in");
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("password", password);
        WWW www = new WWW(DatabaseManager.PHPLOGIN, form);

        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            //Request was successful
            if (www.text.Contains("successful,"))
            {
                //Strip out successful and place the crypted stuffs in the loginToken (string containing the token to be used to verify later writes and stuff)
                loginToken = www.text.Replace("successful,", string.Empty);
                //Store the token to be used by the rest of the app
                DatabaseManager.SetDatabaseManager(username, loginToken);

                //Login successful

                Application.LoadLevel(SuccessfulLoginScreen);
            }
            else if (www.text.Contains("failedloginpassword"))
            {
                Debug.Log("Password failed");
                currenterrorMessage = ErrorMessageState.FAILEDLOGINPASSWORD;
                showErrorPanel();
            }
        }
    }
    /// <summary>
    /// Sends the email and key kept from the beta-key step together with the checked username and
    /// password.
    /// </summary>
    IEnumerator Register(string email, string username, string betakey, string password)
    {
        print("Registering in");

        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("betakey", betakey);
        form.AddField("email", email);
        form.AddField("password", password);
        WWW www = new WWW(DatabaseManager.PHPREGISTER, form);

        yield return www;

        if (www.error != null)
        {
            print(www.error);
        }
        else
        {
            // Any reply containing successful shows the success panel; any other reply text
            // becomes the error message and is shown verbatim.
            if (www.text.Contains("successful"))
            {
                changeOnScreenPanel(OnScreenPanel.SUCCESSFULSETUP);
            }
            else
            {
                currenterrorMessage = ErrorMessageState.FAILEDREGISTRY;
                errorMessage = www.text;
                showErrorPanel();
            }
            
        }
    }

    #endregion WWWCalls

}
