/// <summary>
/// Drives the bomber: a coroutine moves this object left and right along x, drops a bomb with a
/// trailing particle at a set interval, and ends each wave after five seconds. Start creates one
/// bucket and one flame-gauge instance, and every dropped bomb shares them through SetParams.
/// Speed, direction, interval and bomb speed are static UpdateScene fields, and the loop idles
/// while UpdateScene.isInGame is false. Initialize resets the timers, recenters x and resets the
/// gauges, so Start must have created the gauge instance first.
/// </summary>
[System.Serializable]
public class AddBomb : UnityEngine.MonoBehaviour {
   
  public MoveBomb bomb;
  public UnityEngine.Transform bucket;
  public UnityEngine.Transform bombParticle;
  public UpdateFlameGauges flameGauges;
    
	private float nextAddingTime;
	private float nextWaveTime;
	private UpdateFlameGauges flameGaugesInstance;
	public AddBomb() {
		nextAddingTime = UnityEngine.Time.time;
		nextWaveTime = (UnityEngine.Time.time + 5);
	}
	public void Initialize() {
		nextAddingTime = UnityEngine.Time.time;
		nextWaveTime = (UnityEngine.Time.time + 5);
		UnityEngine.Vector3 position = this.transform.position;
		position.x = 0;
		this.transform.position = position;
		flameGaugesInstance.Initialize();
	}
	public System.Collections.IEnumerator Start() {
		UnityEngine.Transform bucketInstance = (UnityEngine.Transform) UnityEngine.Object.Instantiate(bucket);
		flameGaugesInstance = (UpdateFlameGauges) UnityEngine.Object.Instantiate(flameGauges);
		UnityEngine.Transform t = transform;
		float reverseTimer = 0;
		while (true) {
			yield return null;
			if (!UpdateScene.isInGame) {
				continue;
			}
			float now = UnityEngine.Time.time;
			// In the last second of a wave the bomber freezes and drops nothing. After the full
			// five seconds the next wave starts, and bombing resumes at once because
			// nextAddingTime is set to now.
			if (now > nextWaveTime - 1) {
				if (now > nextWaveTime) {
					UpdateScene.GoToNextWave();
					nextWaveTime = now + 5;
					nextAddingTime = now;
				}
			} else {
				float newX = t.position.x + UpdateScene.bomberVel * UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 position = t.position;
				position.x = newX;
				t.position = position;
				reverseTimer -= UnityEngine.Time.deltaTime;
				if (!(reverseTimer > 0)) {
					UpdateScene.bomberVel *= -1;
					// The next reversal comes after a random time below 0.03 / bomberVelRevRatio
					// seconds, so a ratio of 0.01 allows up to 3 seconds.
					reverseTimer = UnityEngine.Random.value * (1 / UpdateScene.bomberVelRevRatio) * 0.03f;
				}
				// The flip only fires while the bomber is past ±8 and still heading outward, so it
				// cannot flip back while it is still beyond the edge.
				if ((t.position.x > 8 && UpdateScene.bomberVel > 0 || t.position.x < -8 && UpdateScene.bomberVel < 0)) {
					UpdateScene.bomberVel *= -1;
					float bounceX = t.position.x + UpdateScene.bomberVel * 2 * UnityEngine.Time.deltaTime;
					UnityEngine.Vector3 bouncePosition = t.position;
					bouncePosition.x = bounceX;
					t.position = bouncePosition;
				}
				if (nextAddingTime < now) {
					MoveBomb bombInstance = (MoveBomb) UnityEngine.Object.Instantiate(bomb, t.position, UnityEngine.Quaternion.identity);
					UnityEngine.Transform particleInstance = (UnityEngine.Transform) UnityEngine.Object.Instantiate(bombParticle, t.position, UnityEngine.Quaternion.identity);
					bombInstance.SetParams(bucketInstance, UpdateScene.bombSpeed, particleInstance, flameGaugesInstance);
					// The interval is added to the previous schedule, not to now, which keeps the
					// cadence steady. After a long frame, one bomb drops per frame until the
					// schedule catches up.
					nextAddingTime = nextAddingTime + UpdateScene.bombInterval;
				}
			}
		}
	}
}
