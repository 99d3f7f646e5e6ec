// Scene setup "Login" (the default scene): the beta login screen with its six panels, inputs, error label and one button per handler.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Adds the button script at PATH with HANDLER as its functionToCall, and uses the same
		/// handler name as the button's label text, so each button shows the handler it calls.
		/// </summary>
		static void LoginButton(string path, string handler)
		{
			Add<BetaLoginScreenButtonScript>(Obj(path), b => b.functionToCall = handler);
			Label(path + "/Label", handler);
		}

		public static void Login()
		{
			const string ui = "UI Root (2D)/Camera/Anchor/";
			MainCamera("Main Camera");
			BetaLoginScreen screen = Add<BetaLoginScreen>(Obj("LoginScreen"));
			// "MainMenu" is a scene name, and Build finds the MainMenu setup by that name.
			screen.SuccessfulLoginScreen = "MainMenu";
			screen.startPanel = Obj(ui + "StartPanel");
			screen.loginPanel = Obj(ui + "LoginPanel");
			screen.setupDetailsPanel = Obj(ui + "SetupDetailsPanel");
			screen.successfulSetupPanel = Obj(ui + "SuccessfulSetupPanel");
			screen.betaKeyPanel = Obj(ui + "BetaKeyPanel");
			screen.errorPanel = Obj(ui + "ErrorPanel");
			// Input only makes the object at the path, with any missing parents, and adds a
			// UIInput; unlike InputLabel, it gives these inputs no label and no starting text.
			screen.betaEmailAddress = Input(ui + "BetaKeyPanel/Email");
			screen.betaBetaKey = Input(ui + "BetaKeyPanel/BetaKey");
			screen.setupDetailsUsername = Input(ui + "SetupDetailsPanel/Username");
			screen.setupDetailsPassword = Input(ui + "SetupDetailsPanel/Password");
			screen.setupDetailsVerifyPass = Input(ui + "SetupDetailsPanel/VerifyPassword");
			screen.loginUsername = Input(ui + "LoginPanel/Username");
			screen.loginPassword = Input(ui + "LoginPanel/Password");
			// The error label starts empty.
			screen.errorMessageLabel = Label(ui + "ErrorPanel/Message", "");
			// Ten buttons, two in each of the five panels; a button's path puts it inside the
			// panel it sits in.
			LoginButton(ui + "StartPanel/Login", "StartPanelLoginClicked");
			LoginButton(ui + "StartPanel/ActivateBetaKey", "StartPanelActivateBetaKeyClicked");
			LoginButton(ui + "BetaKeyPanel/Activate", "ActivateBetaKeyClicked");
			LoginButton(ui + "BetaKeyPanel/Cancel", "CancelBetaKeyClicked");
			LoginButton(ui + "SetupDetailsPanel/Accept", "setupAcceptDetailsClicked");
			LoginButton(ui + "SetupDetailsPanel/Cancel", "cancelAcceptDetailsClicked");
			LoginButton(ui + "SuccessfulSetupPanel/Continue", "SuccessfulSetupContinueClicked");
			LoginButton(ui + "LoginPanel/Login", "LoginClicked");
			LoginButton(ui + "LoginPanel/Cancel", "CancelLoginClicked");
			LoginButton(ui + "ErrorPanel/Continue", "ErrorPanelContinueClicked");
			// Every panel except startPanel is switched off, so the screen opens on the start
			// panel.
			foreach (GameObject panel in new GameObject[] { screen.loginPanel, screen.setupDetailsPanel, screen.successfulSetupPanel, screen.betaKeyPanel, screen.errorPanel })
				panel.SetActive(false);
		}
	}
}
