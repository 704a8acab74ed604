using UnityEngine;

public class tireRevolve : MonoBehaviour
{
		public float _x;
		public float _y;
		public float _z;

		// Update is called once per frame
		void Update ()
		{
				// The angles are applied each frame, not per second: at 60 frames, _y of 5 turns
				// 300 degrees a second.
				this.transform.Rotate (new Vector3 (_x, _y, _z));

		}
}
