/*
 * Makes a detached dart tumble away: random sideways and upward start speed, a fixed pull down
 * each frame, spin from sideways speed, removal after _removeAfter seconds.
 */
using System;
using UnityEngine;

public class fall : MonoBehaviour
{
	private Transform _thisTransform;
	public float _removeAfter = 3;

	private Vector2 _fallSpeed = new Vector2(0.1f,0.1f);
	private float _gravity = -0.01f;

	public void Start()
	{
		_thisTransform = transform;

		Destroy(gameObject,_removeAfter);

		_fallSpeed = new Vector2(UnityEngine.Random.Range(-0.05f,0.05f),UnityEngine.Random.Range(0.05f,0.1f));
	}

	public void Update()
	{
		_thisTransform.Translate(new Vector3(_fallSpeed.x,_fallSpeed.y,0)*Time.deltaTime);
		_thisTransform.Rotate (Vector3.forward*_fallSpeed.x*4000*Time.deltaTime);

		_fallSpeed.y+=_gravity;
	}
}
