/*
 * Throws darts on left click once _delay seconds have passed since the last throw; level zeroes
 * _delayCount to block throws. A click ray hitting a collider within 100 units spawns a dart at
 * the hit's x, aimed at the hit point, with this object as its wheel.
 */
using UnityEngine;

public class mouseControls : MonoBehaviour
{

	private Transform _thisTransform;

	public Transform _dart;

	public float _delay = 0.5f;
	internal float _delayCount;
	private Vector3 _targetPos = new Vector3(0,0,0);


	public void Start()
	{
		_thisTransform = transform;
	}


	public void Update()
	{
		_delayCount+=Time.deltaTime;

		if (_delayCount >= _delay)
		{
			if (Input.GetMouseButtonDown(0))
			{
				_delayCount = 0;

				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;

				if (Physics.Raycast (ray, out hit, 100))
				{
					_targetPos = hit.point;

					// spawnDart..
					Transform newDart;
					newDart = (Transform)Instantiate(_dart,new Vector3(hit.point.x,-0.2f,1),Quaternion.identity);
					newDart.GetComponent<dart>()._targetPos = _targetPos;
					newDart.GetComponent<dart>()._wheel = _thisTransform;
				}
			}
		}
	}
}
