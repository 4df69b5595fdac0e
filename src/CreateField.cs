/// <summary>
/// Builds a grid of WIDTH by HEIGHT cells centered on the origin and spaced INTERVAL apart. Each
/// cell is drawn as three translucent green squares of half-size SIZE, stacked at z = -SIZE, 0 and
/// +SIZE. The arrays hold 12 vertices, 12 colors and 18 indices per cell and are filled in a single
/// pass. They are then assigned to the MeshFilter's mesh, with vertices set before triangles.
/// </summary>
[System.Serializable]
public class CreateField : UnityEngine.MonoBehaviour {
  public int WIDTH;
  public int HEIGHT;
  public float INTERVAL;
  public float SIZE;
    
	public void Start() {
		int[] _indices = new int[]{0, 1, 2, 0, 2, 3};
		UnityEngine.Mesh _mesh = ((UnityEngine.MeshFilter) GetComponent(typeof(UnityEngine.MeshFilter))).mesh;
		UnityEngine.Vector3[] vertices = new UnityEngine.Vector3[checked(((4 * 3) * WIDTH) * HEIGHT)];
		UnityEngine.Color[] colors = new UnityEngine.Color[checked(((4 * 3) * WIDTH) * HEIGHT)];
		int[] triangles = new int[checked(((6 * 3) * WIDTH) * HEIGHT)];
		int count = 0;
		// The grid starts at its left edge so that it is centered: with WIDTH 5 and INTERVAL 2, x
		// takes the values -4, -2, 0, 2, 4.
		float x = (((INTERVAL * -1) * checked(WIDTH - 1))) / 2;
		
		for (int i = 0; i < WIDTH; i = checked(i + 1)) {
		    float y = (((INTERVAL * -1) * checked(HEIGHT - 1))) / 2;
		    for ( int j = 0; j < HEIGHT; j = checked(j + 1)) {
		    	for (int l = 0; l < 3; l = checked(l + 1)) {
		    	  int firstVertex = checked((((count * 4) * 3) + (l * 4))); // 3つの重なった正方形で1つを描画する。1つめの正方形のインデックスが入る。
		    	  float z = ((checked(l - 1)) * SIZE);
			      vertices[firstVertex] = new UnityEngine.Vector3(x - SIZE, y - SIZE, z);
			      vertices[checked(firstVertex + 1)] = new UnityEngine.Vector3(x + SIZE, y - SIZE, z);
			      vertices[checked(firstVertex + 2)] = new UnityEngine.Vector3(x + SIZE, y + SIZE, z);
			      vertices[checked(firstVertex + 3)] = new UnityEngine.Vector3(x - SIZE, y + SIZE, z);
		    		      
			      for (int k = 0; k < 4; k = checked(k + 1)) {
			        colors[checked(firstVertex + k)] = new UnityEngine.Color(0.5f, 1, 0.5f, 0.25f);
			      }
			      
			      for (int k = 0; k < 6; k = checked(k + 1)) {
			      	checked {
					      // The pattern 0,1,2 then 0,2,3 splits each square into two triangles
					      // that share the diagonal from corner 0 to corner 2.
					      triangles[count * 6 * 3 + l * 6 + k] = firstVertex + _indices[k];
			      	}
				  }
			    }
			    
				count = checked(count + 1);
				y = (y + INTERVAL);
			}
			x = (x + INTERVAL);
		}
		
		_mesh.vertices = vertices;
		_mesh.colors = colors;
		_mesh.triangles = triangles;
	}
}
