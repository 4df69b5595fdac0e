/// <summary>
/// Drops a bomb straight down at the speed given to SetParams, which must run before Start because
/// Start reads bucket immediately. A catch over the bucket scores and sprays water. Falling below
/// -10 explodes, adds flame at the bomb's x and resets the score increment. Those effects happen
/// only while in game, and either outcome ends in cleanup.
/// </summary>
[System.Serializable]
public class MoveBomb : UnityEngine.MonoBehaviour {
  public UnityEngine.Transform waterParticle;
  public UnityEngine.Transform explosionParticle;
    private UnityEngine.Transform bucket;
	private float speed;
	private UnityEngine.Transform particle;
	private UpdateFlameGauges flameGauges;
	public void SetParams(UnityEngine.Transform b, float s, UnityEngine.Transform p, UpdateFlameGauges fg) {
		bucket = b;
		speed = s;
		particle = p;
		// Parenting makes the trail particle follow the bomb as it falls.
		particle.transform.parent = transform;
		flameGauges = fg;
	}
	public System.Collections.IEnumerator Start() {
		UnityEngine.Transform t = transform;
		// A bomb counts as caught when it is below the bucket's y plus both y scales and within
		// the sum of both x scales horizontally.
		float catchHeight = (bucket.position.y + bucket.localScale.y + t.localScale.y);
		float catchWidth = (bucket.localScale.x + t.localScale.x);
		while (true) {
			UnityEngine.Vector3 position = t.position;
			position.y = t.position.y - speed * UnityEngine.Time.deltaTime;
			t.position = position;
			if (t.position.y < -10) {
				if (UpdateScene.isInGame) {
				    UnityEngine.Object.Instantiate(explosionParticle, t.position, UnityEngine.Quaternion.identity);
				    flameGauges.AddFlame(t.position.x);
					UpdateScene.ResetScoreIncrement();
				}
				break;
			}
			if (t.position.y < catchHeight && UnityEngine.Mathf.Abs((bucket.position.x - t.position.x)) < catchWidth) {
				if (UpdateScene.isInGame) {
					UpdateScene.AddScore();
					UnityEngine.Object.Instantiate(waterParticle, t.position, UnityEngine.Quaternion.identity);
				}
				break;
			}
			yield return null;
		}
		// Moving far away hides the bomb, while the detached particle stays in place during the
		// one-second wait and is then destroyed.
		t.position = new UnityEngine.Vector3(10000, 10000, 10000);
		particle.transform.parent = null;
		yield return new UnityEngine.WaitForSeconds(1);
		UnityEngine.Object.Destroy(particle.gameObject);
		UnityEngine.Object.Destroy(gameObject);
	}
}
