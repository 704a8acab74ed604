/*
 * Moves the object from waypoint to waypoint with MoveTowards, moving on to the next one once it
 * is within waypointRadius. After the last waypoint it jumps back to its start position and shows
 * one randomly chosen train model. When loop is set, the waypoint checks still run but the object
 * does not move. Editor gizmos draw each waypoint's arrival sphere and the path between them.
 */
using UnityEngine;
using System.Collections;

public class trainmoving : MonoBehaviour {
	public float waypointRadius = 1f;
	public float speed = 2f;
	public Transform[] waypoints;
	public bool loop;
	bool isstart;
	Vector3 startPosition;
	Vector3 currentHeading;
	Vector3 targetHeading;
	int targetwaypoint;
	Transform _transform;
	public GameObject[] Trains;
	public static bool tyrestop;

	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(wait());
		startPosition =transform.position;
		_transform = transform;
		targetwaypoint = 0;
		tyrestop =false;
		isstart =false;
		for (int i=0;i<Trains.Length;i++)
		{
			Trains[i].SetActive(false);
		}
		// Random.Range with integers excludes the upper bound, so any index from 0 to Length - 1
		// can be chosen. Trains must not be empty.
		Trains[Random.Range(0,Trains.Length)].SetActive (true);
	}
	
	// Update is called once per frame
	void Update ()
	{
			// Waypoints must not be empty, since index 0 is read on the first frame.
			if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
			{
				targetwaypoint++;
				if (targetwaypoint >= waypoints.Length) 
				{
					targetwaypoint = 0;

					// Reaching the last waypoint sends the train back to its starting
					// position and shows a new random model.
					transform.position = startPosition;
					for (int i=0;i<Trains.Length;i++)
					{
						Trains[i].SetActive(false);
					}
					Trains[Random.Range(0,Trains.Length)].SetActive (true);
				}
			}
			

			if(!loop)
			{
				// speed is in units per second: at speed 2, half a second covers 1 unit.
				_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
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
			
	
			// The sphere matches the arrival threshold used in Update.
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
