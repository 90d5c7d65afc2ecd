using UnityEngine;

// What the editor asks a lifting part: given refVector as the airflow, where and how much it lifts.
public class CenterOfLiftQuery
{
	public Vector3 pos;
	public Vector3 dir;
	public Vector3 refVector;
	public float lift;
}
