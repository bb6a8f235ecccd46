// Stand-in for UFPS's vp_MovingPlatform: a platform that GoTo(n) moves to waypoint n at MoveSpeed units a second.
using System.Collections.Generic;
using UnityEngine;

public class vp_MovingPlatform : MonoBehaviour
{
	public float MoveSpeed = 1f;

	// UFPS takes the waypoints from a path object; nothing in the scripts sets them, so here the
	// platform's children are the waypoints, their world positions kept at Start (children move
	// along with the platform afterwards).
	private List<Vector3> m_Waypoints;
	private int m_Target = -1;	// waypoint moved toward, -1 when still

	void Start()
	{
		m_Waypoints = new List<Vector3>();
		foreach (Transform child in transform)
			m_Waypoints.Add(child.position);
	}

	public void GoTo(int waypoint)
	{
		m_Target = waypoint;
	}

	void Update()
	{
		if (m_Target < 0)
			return;
		Vector3 target = m_Waypoints[m_Target];
		Vector3 offset = target - transform.position;
		float step = MoveSpeed * Time.deltaTime;
		if (offset.magnitude <= step)
		{
			transform.position = target;
			m_Target = -1;
		}
		else
			transform.position += offset.normalized * step;
	}
}
