using UnityEngine;

public class LoadSceneEmpty : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Goes straight to the scene named "LoadScene", so that scene must be in the build
        // settings.
        Application.LoadLevel("LoadScene");
	}
}
