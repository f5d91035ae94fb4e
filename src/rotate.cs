/*
 * Spins this object about its local y axis at _speed degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
	private Transform _thisTransform;
	public float _speed = 1;

	public void Start()
	{
		_thisTransform = transform;
	}

	public void Update()
	{
		_thisTransform.Rotate (Vector3.up*_speed*Time.deltaTime);

	}
}
