/*
 * Loads SandBoxMode on click; SetLevelToLoad only prints the name it receives.
 */
using UnityEngine;

public class loadSandBoxMode : MonoBehaviour {

	
	void SetLevelToLoad(string theLevelToLoad){
		print ("Load this level:" + theLevelToLoad);
	}
	
	void OnClick(){
		Application.LoadLevel("SandBoxMode");
	}
}
