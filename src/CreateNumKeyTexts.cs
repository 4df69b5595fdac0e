/// <summary>
/// Spawns eight copies of the text prefab labeled 1 to 8 in a row, starting at x 0.1 and stepping
/// 0.112.
/// </summary>
[System.Serializable]
public class CreateNumKeyTexts : UnityEngine.MonoBehaviour {
 
  public UnityEngine.GUIText text;
    
	public void Start() {
		float x = 0.1f;
		float y = 0.1f;
		for (int i = 0; i < 8; i = checked(i + 1)) {
		    UnityEngine.GUIText numberText = (UnityEngine.GUIText) UnityEngine.Object.Instantiate(text, new UnityEngine.Vector3(x, y), UnityEngine.Quaternion.identity);
		    numberText.text = checked(i + 1).ToString();
			x = (x + 0.112f);
		}
	}
}
