/*
 * Moves an obstacle along its waypoints and pauses whenever AddForce.Traincrash is set. At the end
 * of the path it wraps back to waypoint 0 and turns around; without loop it then disables itself.
 * The static tyrestop flag is true only while the obstacle heads for waypoint 1.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour {
	public float waypointRadius = 1f;
	public float speed = 2f;
	public Transform[] waypoints;
	public bool loop;
	bool isstart;
	Vector3 currentHeading;
	Vector3 targetHeading;
	int targetwaypoint;
	Transform _transform;
	public static bool tyrestop;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		tyrestop =false;
		isstart =false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
		{
			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length) 
			{
				targetwaypoint = 0;
				// Wrapping to the start sets the turned rotation. Any other arrival resets it to
				// identity.
				transform.rotation = new Quaternion(0,-180,0,0);
				if (!loop)
				{
					// The rest of this Update still runs, so the obstacle takes one step toward
					// waypoint 0 before it stops updating.
					enabled = false;
				}
			}
			else
			{
				transform.rotation = Quaternion.identity;
			}
		}

		
		if(!AddForce.Traincrash)
		{
			_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
		
		}
		
		// tyrestop is static and shared by every instance, so the last one to update sets its
		// value.
		if(targetwaypoint ==1)
		{
			tyrestop =true;
		}
		else
		{
			tyrestop =false;
			
		}
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0);
		isstart =true;
	}
	

	void OnDrawGizmos()
	{
		if (waypoints == null)
			return;
		
		
		for (int i = 0; i < waypoints.Length; i++)
		{
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			
			
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;
			Vector3 labelH = waypoints[i].position;
			
			if (i > 0)
			{
				Vector3 first = waypoints[i - 1].position;
				
				Gizmos.DrawLine(first, labelH);
			}
		}
	}
}
