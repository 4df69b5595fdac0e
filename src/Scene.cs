/// <summary>
/// Runs the out-of-play flow. It hands its texts and bomber to UpdateScene and shows the title.
/// Then, each frame while not in game, it stops the music, counts gameOverTime down back to the
/// title, and otherwise starts a game with music on any number-key press.
/// </summary>
[System.Serializable]
public class Scene : UnityEngine.MonoBehaviour {
	public UnityEngine.GUIText scoreText;
	public UnityEngine.GUIText waveText;
	public UnityEngine.GUIText titleText;
	public UnityEngine.GUIText messageText;
	public AddBomb bomber;
	private bool isPlayingBgm;
	public System.Collections.IEnumerator Start() {
		UpdateScene.InitializeScene(scoreText, waveText, titleText, messageText, bomber);
		UpdateScene.StartTitle();
		while (true) {
			yield return null;
			if (UpdateScene.isInGame) {
				continue;
			}
			if (isPlayingBgm) {
				audio.Stop();
				isPlayingBgm = false;
			}
			if (UpdateScene.gameOverTime > 0) {
				UpdateScene.gameOverTime -= UnityEngine.Time.deltaTime;
				if (!(UpdateScene.gameOverTime > 0)) UpdateScene.StartTitle();
			} else {
				bool anyKeyDown = false;
				for (int i = 0; i < 8; i = checked(i + 1)) {
					anyKeyDown = anyKeyDown || GetNumberKey.keysDown[i];
				}
				if (anyKeyDown) {
					UpdateScene.StartGame();
					audio.Play();
					isPlayingBgm = true;
				}
			}
		}
	}
}
