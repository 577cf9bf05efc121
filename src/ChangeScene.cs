using UnityEngine.SceneManagement;
using DG.Tweening;

public static class ChangeScene {
	// Unscaled, so it also runs while the game is paused.
	public static void StartChange (string scene, float time) {
		DOVirtual.DelayedCall (time, () => SceneManager.LoadScene (scene), true);
	}
}
