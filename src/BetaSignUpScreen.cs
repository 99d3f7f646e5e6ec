/*
 * Shows an email text field and a sign-up button. Each press starts a coroutine that posts the
 * typed email as the form field "email" to the beta sign-up endpoint, then prints either the
 * request error or the server's reply text.
 */
using UnityEngine;
using System.Collections;

public class BetaSignUpScreen : MonoBehaviour {
    readonly string PHPBETASIGNUP = "http://www.game-server.example/Terramental/terramental_network/gameconnection/betaSignUp.php";
    string email = string.Empty;
 
    void Start () {}
    void Update () {}
    void OnGUI()
    {
        GUILayout.BeginHorizontal();
        GUILayout.Label("Enter Email:");
        email = GUILayout.TextField(email, GUILayout.Width(150)); 
        GUILayout.EndHorizontal();

        if (GUILayout.Button("Sign up to Beta"))
            StartCoroutine(BetaSignUp(email));
    }

    IEnumerator BetaSignUp(string pEmail)
    {
        WWWForm form = new WWWForm();
        form.AddField("email", pEmail);
        WWW www = new WWW(PHPBETASIGNUP, form);
        // The coroutine resumes only after the request completes, so error and text are ready to
        // read below.
        yield return www;
        if (www.error != null)
        {
          print(www.error);
        }
        else
        {
          print(www.text);
        }
    }
}
