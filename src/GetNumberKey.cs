/// <summary>
/// Each frame, copies the held and just-pressed state of keys 1 to 8 into the static keys and
/// keysDown arrays, with index 0 for key 1. Both arrays are null until this Start runs.
/// </summary>
[System.Serializable]
public class GetNumberKey : UnityEngine.MonoBehaviour {
    
	public static bool[] keys;
	public static bool[] keysDown;
	public System.Collections.IEnumerator Start() {
		GetNumberKey.keys = new bool[8];
		GetNumberKey.keysDown = new bool[8];
		string[] keyNames = new string[]{"1", "2", "3", "4", "5", "6", "7", "8"};
		while (true) {
			for (int i = 0; i < GetNumberKey.keys.Length; i = checked(i + 1)) {
				GetNumberKey.keys[i] = UnityEngine.Input.GetKey(keyNames[i]);
				GetNumberKey.keysDown[i] = UnityEngine.Input.GetKeyDown(keyNames[i]);
			}
			yield return null;
		}
	}
}
