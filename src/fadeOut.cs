/*
 * Fades this object's alpha linearly from 1 to 0 over _fadeTime seconds, when it is destroyed,
 * while drifting by a decaying _speed.
 */
using UnityEngine;

public class fadeOut : MonoBehaviour
{

	public float _fadeTime=1f;
	private float _initFadeTime;
	private Transform _thisTransform;
	public Vector3 _speed = new Vector3(0,0.1f,0);
	public float _speedDecay = 0.8f;

	public void Start()
	{
		_thisTransform = transform;
		_initFadeTime = _fadeTime;

		Destroy(gameObject,_fadeTime);
	}

	public void Update()
	{
		//fade away!
		_fadeTime-=Time.deltaTime;
		float alpha = _fadeTime/_initFadeTime;
		//set color alpha
		Color c;
		c=renderer.material.color;
		c.a=alpha;
		renderer.material.color=c;

		_thisTransform.position = _thisTransform.position + _speed*Time.deltaTime;
		// At 0.8 per frame, speed drops to about 1% after 20 frames.
		_speed *= _speedDecay;
	}
}
