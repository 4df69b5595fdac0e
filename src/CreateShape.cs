/// <summary>
/// Builds one soft-looking blob per entry in points: seven stacked squares around the point, spread
/// in depth and shrinking away from the middle layer. The colors and size arrays are read at the
/// same index as points, so each needs at least as many entries. Each blob fills a contiguous block
/// of 28 vertices and 42 indices in a single color.
/// </summary>
[System.Serializable]
public class CreateShape : UnityEngine.MonoBehaviour {
  public UnityEngine.Vector3[] points;
  public UnityEngine.Color[] colors;
  public float[] size;
    
	public void Start() {
		int[] _indices = new int[]{0, 1, 2, 0, 2, 3};
		UnityEngine.Mesh _mesh = ((UnityEngine.MeshFilter) GetComponent(typeof(UnityEngine.MeshFilter))).mesh;
		int l = points.Length;
		int layers = 7;
		UnityEngine.Vector3[] vertices = new UnityEngine.Vector3[checked((4 * layers) * l)];
		UnityEngine.Color[] meshColors = new UnityEngine.Color[checked((4 * layers) * l)];
		int[] triangles = new int[checked((6 * layers) * l)];
		for (int count = 0; count < l; count = checked(count + 1)) {
		    UnityEngine.Vector3 point = points[count];
		    float pointSize = size[count];
		    int firstVertex = checked((count * 4) * layers);
			for (int i = 0; i < layers; i = checked(i + 1)) {
				// The layers sit at -3 to +3 times size/3 in z, so each stack spans from -size to
				// +size around point.z.
				float z = (point.z + ((pointSize / 3) * checked(i - 3)));
				// Half-width shrinks by 20% per layer away from the middle: for size 1 the layers
				// are 0.4, 0.6, 0.8, 1, 0.8, 0.6, 0.4.
				float halfWidth = (pointSize * (1 - (UnityEngine.Mathf.Abs(checked(i - 3)) * 0.2f)));
				int vertex = checked(firstVertex + (i * 4));
			    vertices[vertex] = new UnityEngine.Vector3((point.x - halfWidth), (point.y - halfWidth), z);
			    vertices[checked(vertex + 1)] = new UnityEngine.Vector3((point.x + halfWidth), (point.y - halfWidth), z);
			    vertices[checked(vertex + 2)] = new UnityEngine.Vector3((point.x + halfWidth), (point.y + halfWidth), z);
			    vertices[checked(vertex + 3)] = new UnityEngine.Vector3((point.x - halfWidth), (point.y + halfWidth), z);
				}
				for (int k = 0; k < checked(4 * layers); k = checked(k + 1)) {
			    meshColors[checked(firstVertex + k)] = colors[count];
			    }
			    for ( int j = 0; j < layers; j = checked(j + 1)) {
		        for ( int k = 0; k < 6; k = checked(k + 1)) {
		        checked {
			        // Each layer's two triangles use its own four vertices, found at offset j*4
			        // inside the blob's block.
			        triangles[count * 6 * layers + j * 6 + k] = firstVertex + j * 4 + _indices[k];
		        }
			    }
		    }
		}
		
		_mesh.vertices = vertices;
		_mesh.colors = meshColors;
		_mesh.triangles = triangles;
	}
}
