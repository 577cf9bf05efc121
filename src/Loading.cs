using UnityEngine;
using UnityEngine.SceneManagement;

// Sits in the Loading scene and opens the scene asked for by LoadScene.
public class Loading : MonoBehaviour {
	static string nextScene;

	public static void LoadScene (string scene, string loadingScene) {
		nextScene = scene;
		SceneManager.LoadScene (loadingScene);
	}

	void Start () {
		SceneManager.LoadScene (nextScene);
	}
}
