/*
 * A thrown dart flies toward the clicked point while its shoot animation plays, then lands and
 * raycasts to see what is behind it. A fresh target scores by closeness times the level, a victim
 * costs a try, the wheel just holds it, and anything else makes it fall. Stuck darts ride the
 * wheel for _fallAfter seconds or until a level reset, then fall off.
 */
using System;
using UnityEngine;

public class dart : MonoBehaviour
{
	private Transform _thisTransform;

	public Transform _wheel;
	internal Vector3 _targetPos;
	internal Vector3 _targetScale = new Vector3(0.6f,0.5f,0.6f);
	private bool _hit;

	public float _fallAfter = 5;

	public Transform _bonusEffect;

	//SOUNDS
	public AudioClip _audioHit;
	public AudioClip _audioBullseye;
	public AudioClip _audioMiss;

	public void Start()
	{
		_thisTransform = transform;
	}

	public void Update()
	{
		if (!_hit)
		{
			// Flight lasts as long as the shoot clip; the first frame it is not playing counts as
			// landing.
			if (GetComponent<Animation>().IsPlaying("shoot"))
			{
				// Move to target position
				Vector3 pos = _thisTransform.position;
				// x closes 10 × deltaTime of its gap each frame and y 20 ×, so at 60 fps about 17%
				// and 33%.
				pos.x = _thisTransform.position.x - ((_thisTransform.position.x - _targetPos.x)*Time.deltaTime*10);
				pos.y = _thisTransform.position.y - ((_thisTransform.position.y - _targetPos.y)*Time.deltaTime*20);
				_thisTransform.position = pos;

				//Resize
				_thisTransform.localScale = Vector3.Slerp(_thisTransform.localScale,_targetScale,Time.deltaTime*5);
			}
			else
			{
				// get animation hit
				GetComponent<Animation>().Play("hit");
				// Set before checkHit so landing is handled once.
				_hit=true;
				//checkHit!
				checkHit();

				// checkHit above tested the in-flight position; the dart snaps onto the aim point
				// only afterwards.
				Vector3 pos = _thisTransform.position;
				pos.x = _targetPos.x;
				pos.y = _targetPos.y;
				_thisTransform.position = pos;
				_thisTransform.localScale = _targetScale;
			}
		}
		else if(_fallAfter>0)
		{
			_fallAfter-=Time.deltaTime;

			// Parenting to the wheel makes a stuck dart turn with it.
			if(_thisTransform.parent!=_wheel.transform)
				_thisTransform.parent = _wheel.transform;
			// A level reset ends the wait so stuck darts clear away.
			if (_wheel.GetComponent<level>()._resetLevel ==true)
				_fallAfter = 0;
		}
		else
		{
			//get animation fall!
			fallOff();
		}
	}


	public void checkHit()
	{
		RaycastHit hit;

		// Casts from the dart toward negative z; the tag of the first collider hit picks the
		// outcome.
		if(Physics.Raycast(transform.position,Vector3.forward*-2,out hit))
		{
			if (hit.collider.tag == "Target")
			{
				// The _targetHit flag lets a target count once; later darts on it get no score or
				// effect.
				if (!hit.collider.gameObject.GetComponent<target>()._targetHit)
				{
					// hit!!

					hit.collider.gameObject.GetComponent<target>()._targetHit = true;
					hit.collider.gameObject.GetComponent<target>()._scaleTarget = 0.1f;

					// create effect
					Transform newFX;
					newFX = (Transform)Instantiate(_bonusEffect,_thisTransform.position,Quaternion.identity);

					Vector3 angles = newFX.localEulerAngles;
					angles.y = 180;
					newFX.localEulerAngles = angles;
					angles = newFX.localEulerAngles;
					angles.z = newFX.localEulerAngles.z + UnityEngine.Random.Range(-30,30);
					newFX.localEulerAngles = angles;

					Vector3 fxPos = newFX.position;
					fxPos.z = 2;
					newFX.position = fxPos;


					//calculate score & effects
					float score = 0;
					float lol = 0;

					// Vector2.Distance drops z. Times 80 and rounded: under 0.00625 units gives 0,
					// a bullseye; under 0.01875 gives 1, great; farther is good. E.g. 0.01 gives
					// 0.8, rounded to 1.
					int hitDistance = (int)Mathf.Round(Vector2.Distance(_thisTransform.position,hit.collider.transform.position)*80);

					if (hitDistance == 0)
					{
						// A _bullseyeScore of 400 at level 2 gives 800; after game over the level
						// is 0, so hits score nothing.
						score = (hit.collider.gameObject.GetComponent<target>()._bullseyeScore) * _wheel.GetComponent<level>()._level;
						lol = (hit.collider.gameObject.GetComponent<target>()._lol) + 1;
						newFX.renderer.material.color = new Color(1,1,0,1);
						newFX.localScale = newFX.localScale*0.8f;

						audio.PlayOneShot(_audioBullseye);

						// Mesh 3 and ouch clip 2 mark a bullseye; _hurtTime 1 keeps that face
						// about 1.3 s, as face counts down to -0.3.
						_wheel.Find("faceIdle").gameObject.GetComponent<MeshFilter>().mesh = _wheel.Find("faceIdle").GetComponent<face>()._faces[3];
						_wheel.Find("faceIdle").GetComponent<face>()._hurtTime = 1;

						//ouch sound!
						_wheel.Find("faceIdle").audio.PlayOneShot(_wheel.Find("faceIdle").GetComponent<face>()._audioOuch[2]);
					}
					else if (hitDistance == 1)
					{
						score = (hit.collider.gameObject.GetComponent<target>()._greatScore) * _wheel.GetComponent<level>()._level;
						newFX.renderer.material.color = new Color(1,0.8f,0,1);
						newFX.localScale = newFX.localScale*1.2f;
					}
					else
					{
						score = (hit.collider.gameObject.GetComponent<target>()._goodScore) * _wheel.GetComponent<level>()._level;
						newFX.renderer.material.color = new Color(1,0.6f,0,1);
					}

					//update score & lols
					_wheel.GetComponent<level>()._score += score;
					_wheel.GetComponent<level>()._lol += lol;

					if (hitDistance == 0)
						newFX.GetComponent<TextMesh>().text = score.ToString() + " Bulls eye";
					else
						newFX.GetComponent<TextMesh>().text = score.ToString();

					_thisTransform.parent = _wheel.transform;

					// hitSound!
					audio.PlayOneShot(_audioHit);
				}
			}
			else if(hit.collider.tag == "Victim")
			{
				//Missed! move to another scene
				fallOff();


				//take hit
				_wheel.GetComponent<level>()._tries-=1;

				//update gui
				_wheel.GetComponent<level>()._GUItries.GetComponent<TextMesh>().text = _wheel.GetComponent<level>()._tries.ToString();

				//switch face
				int randomFace = (int)Mathf.Floor(UnityEngine.Random.value*(_wheel.Find("faceIdle").GetComponent<face>()._faces.Length-2));
				// randomFace is floor(random × (face count − 2)), so with 5 faces it is normally 0
				// to 2, picking hurt mesh 1 to 3 and the ouch clip of that index.
				_wheel.Find("faceIdle").gameObject.GetComponent<MeshFilter>().mesh = _wheel.Find("faceIdle").GetComponent<face>()._faces[1 + randomFace];
				_wheel.Find("faceIdle").GetComponent<face>()._hurtTime = 1;

				//ouch sound!
				_wheel.Find("faceIdle").audio.PlayOneShot(_wheel.Find("faceIdle").GetComponent<face>()._audioOuch[randomFace]);
			}
			else if(hit.collider.tag == "Wheel")
			{
				_thisTransform.parent = _wheel.transform;

				// hitSound!
				audio.PlayOneShot(_audioHit);
			}
			else
			{
				//Missed! move to another scene
				fallOff();

				//missSound!
				audio.PlayOneShot(_audioMiss);
			}
		}
	}

	/// <summary>
	/// Detaches the dart, ends its ride on the wheel and enables fall, which moves it away and
	/// destroys it.
	/// </summary>
	public void fallOff()
	{
		GetComponent<Animation>().Play("fall");

		_thisTransform.parent = null;
		_fallAfter = 0;
		GetComponent<fall>().enabled = true;
	}
}
