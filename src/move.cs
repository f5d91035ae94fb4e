/*
 * Slides an object into place: it starts at _initSpeed, used as a position, waits _moveDelay
 * seconds, then closes _moveSpeed × deltaTime of its x and y gap each frame, snapping once both
 * are within 0.001.
 */
using UnityEngine;

public class move : MonoBehaviour
{
	private Transform _thisTransform;

	public Vector3 _initSpeed;
	public Vector3 _targetPos;
	public float _moveDelay;
	public float _moveSpeed;

	public void Start ()
	{
		_thisTransform = transform;
		_thisTransform.position = _initSpeed;
	}


	public void Update ()
	{
		if (_moveDelay > 0)
			_moveDelay -= Time.deltaTime;

		else
		{
			if (Mathf.Abs(_thisTransform.position.x - _targetPos.x) > 0.001f || Mathf.Abs(_thisTransform.position.y - _targetPos.y) > 0.001f)
			{
				Vector3 pos = _thisTransform.position;
				// A _moveSpeed of 5 at 60 fps closes about 8% of the gap per frame.
				pos.x = _thisTransform.position.x - ((_thisTransform.position.x - _targetPos.x) * _moveSpeed * Time.deltaTime);
				pos.y = _thisTransform.position.y - ((_thisTransform.position.y - _targetPos.y) * _moveSpeed * Time.deltaTime);
				_thisTransform.position = pos;
			}
			else if (_thisTransform.position != _targetPos)
			{
				_thisTransform.position = _targetPos;
			}
		}
	}
}
