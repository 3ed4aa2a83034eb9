/*
 * In the editor, draws blue gizmo lines between consecutive child transforms in hierarchy order.
 * Index 0 is this object itself, and i > 1 also skips the first child's incoming line.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

	public Transform[] AllPaths;
	public Color Cgizmoz = Color.red;
	void OnDrawGizmos( )
	{
		AllPaths=transform.GetComponentsInChildren<Transform>();
		for(int i = 0;i < AllPaths.Length;i ++)
		{
			if(i > 1 && AllPaths[i] != transform)
			{
				int jptr = i - 1;
				Gizmos.color = Color.blue;
				Gizmos.DrawLine(AllPaths[jptr].position,AllPaths[i].position);
			}
		}
	}
}
