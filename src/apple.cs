/*
 * Eases this object's x and y scale toward _scaleTarget each frame, snapping to it once within
 * 0.1. When the scale reaches 0.1 or less it deactivates itself and asks the level two parents up
 * to check whether every target is cleared.
 */
using UnityEngine;

public class apple : MonoBehaviour
{
	private Transform _thisTransform;
	public int _goodScore = 100;
	public int _greatScore = 200;
	public int _bullseyeScore = 400;
	public int _lol;
	internal float _scaleTarget = 1.0f;
	internal bool _targetHit;

	public void Start()
	{
		_thisTransform = transform;
	}

	public void Update()
	{
		print(gameObject);

		if (Mathf.Abs(_thisTransform.localScale.x - _scaleTarget)>0.1f)
		{
			Vector3 scale = _thisTransform.localScale;
			// Each frame closes 20% of the gap; from 1.0 toward 0.1 the scale goes 1.0, 0.82,
			// 0.676.
			scale.x = _thisTransform.localScale.x - ((_thisTransform.localScale.x - _scaleTarget)*0.2f);
			scale.y = _thisTransform.localScale.y - ((_thisTransform.localScale.y - _scaleTarget)*0.2f);
			_thisTransform.localScale = scale;
		}
		else if (_thisTransform.localScale.x!=_scaleTarget)
		{
			Vector3 scale = _thisTransform.localScale;
			scale.x = _scaleTarget;
			scale.y = _scaleTarget;
			_thisTransform.localScale = scale;
		}

		// The active test makes this fire only once per shrink.
		if(_thisTransform.localScale.x <= 0.1f &&  _thisTransform.gameObject.active == true)
		{
			_thisTransform.gameObject.active = false;
			_thisTransform.parent.parent.GetComponent<level>().checkTargets();
		}
	}
}
