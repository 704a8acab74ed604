/*
 * After a delay, eases objectToMove toward targetObj's position and rotation each frame, closing a
 * fixed share of the remaining gap rather than moving at a constant speed.
 */
using UnityEngine;
using System.Collections;

public class AngleRotateTrigger : MonoBehaviour
{
	public float delay;
	public float speed=1f;
	public GameObject objectToMove;
	public Transform targetObj;
	float t ;

	bool canRotate= false;

	void Update ()
	{
		if (canRotate) {
						// With speed 1 at 50 frames per second, each frame covers 2% of the gap
						// that remains.
						objectToMove.transform.position = Vector3.Lerp (objectToMove.transform.position, targetObj.position, speed * Time.deltaTime);
			objectToMove.transform.rotation = Quaternion.Slerp(objectToMove.transform.rotation,targetObj.rotation,speed*Time.deltaTime);
					}
				
		// A new coroutine starts on every frame, and the first one to finish turns rotation on.
		StartCoroutine("delaytoRotate");
	
	}	 
	IEnumerator delaytoRotate()
	{
		
		yield return new WaitForSeconds(delay);
		canRotate = true;
	}		

}
