/// <summary>
/// Slides the bucket along x, starting at -1, toward a target set by the average index of the held
/// number keys. With no key held, the last target stays.
/// </summary>
[System.Serializable]
public class MoveBucket : UnityEngine.MonoBehaviour {
	public System.Collections.IEnumerator Start() {
		UnityEngine.Transform t = transform;
		int target = -1;
		UnityEngine.Vector3 startPosition = t.position;
		startPosition.x = target;
		t.position = startPosition;
		while (true) {
			yield return null;
			int pressedCount = 0;
			float average = 0;
			for (int i = 0; i < 8; i = checked(i + 1)) {
				if (GetNumberKey.keys[i]) {
					average += i;
					pressedCount = checked(pressedCount + 1);
				}
			}
			if (pressedCount > 0) {
				average = (average / pressedCount);
				// Truncation toward zero maps key 4 alone to -1, key 5 to 1 and key 1 to -7.
				target = checked(((int) ((average - 3.5f) * 2)));
			}
			// Each frame the bucket closes a 10*deltaTime share of the remaining gap, so it eases
			// into the target.
			float newX = t.position.x + ((target - t.position.x) * 10 * UnityEngine.Time.deltaTime);
			UnityEngine.Vector3 position = t.position;
			position.x = newX;
			t.position = position;
		}
	}
}
