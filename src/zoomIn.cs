/*
 * Each frame, eases this object's x and y toward a target's position and its camera's orthographic
 * size toward a set size, leaving z unchanged.
 */
using UnityEngine;

public class zoomIn : MonoBehaviour
{
		public Transform _thisTransform;

		public Transform _zoomTarget;

		public float _zoomSize = 0.06f;

		public void Start()
		{
			_thisTransform = transform;
		}

		public void Update()
		{
			Vector3 position = _thisTransform.position;
			// Closes a fifth of the remaining gap each frame: from x 10 toward 0 gives 8, then
			// 6.4, approaching without quite arriving.
			position.x = _thisTransform.position.x - (_thisTransform.position.x - _zoomTarget.position.x)*0.2f;
			position.y = _thisTransform.position.y - (_thisTransform.position.y - _zoomTarget.position.y)*0.2f;
			_thisTransform.position = position;
			camera.orthographicSize = camera.orthographicSize - (camera.orthographicSize - _zoomSize)*0.05f;
		}

		public void Main()
		{
		}
}
