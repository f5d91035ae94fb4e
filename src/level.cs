/*
 * Drives the wheel: spins it toward a level-based speed, counts shown score and _lol up to their
 * totals, restores targets after a clear and ends the game when tries run out. dart writes _score,
 * _lol and _tries; targets call checkTargets when they vanish, which starts the reset delay.
 */
using UnityEngine;

public class level : MonoBehaviour
{
	private Transform _thisTransform;
	public int _level = 1;

	internal bool _resetLevel;
	public float _resetDelay = 1;
	internal float _resetDelayCount;

	public float _speed = 1;
	public float _speedTarget = 10;
	public float _speedIncrement = 10;
	public int _direction = 1;

	public int _tries = 3;

	public Transform _targets;

	public float _score = 0;
	public float _lol = 0;

	internal float _scoreCount;
	internal float _lolscore;

	public Transform _GUItries;
	public Transform _GUIlevel;
	public Transform _GUIscore;
	public Transform _GUIlol;

	public float _gameOverDelay = 1.5f;
	public string _loadScene = "end";



	public void Start()
	{
		_thisTransform = transform;

		_GUItries.GetComponent<TextMesh>().text =_tries.ToString();

		_scoreCount = _score;
		_GUIscore.GetComponent<TextMesh>().text =_scoreCount.ToString();

		_lolscore = _lol;
		_GUIlol.GetComponent<TextMesh>().text =_lolscore.ToString();
		if(GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen("In-Game");
	}


	public void OnGUI ()
	{

	}

	public void Update()
	{
		_thisTransform.Rotate (Vector3.forward*_speed*Time.deltaTime);

		// Eases 5% per frame toward (_speedTarget + (level − 1) × _speedIncrement) × _direction;
		// with defaults, level 3 aims at 30, or −30 when reversed.
		_speed-=(_speed-((_speedTarget+((_level-1)*_speedIncrement))*_direction))*0.05f;

		if (_scoreCount < _score-1)
		{
			// Climbs 10% of the gap per frame until within 1, then snaps; from 0 toward 400 it
			// shows 40, 76, and so on.
			_scoreCount-=(_scoreCount-_score)*0.1f;
			_GUIscore.GetComponent<TextMesh>().text = Mathf.Round(_scoreCount).ToString();
		}
		else if (_scoreCount!=_score)
		{
			_scoreCount=_score;
			_GUIscore.GetComponent<TextMesh>().text = Mathf.Round(_scoreCount).ToString();
		}


		if (_lolscore < _lol-1)
		{
			_lolscore-=(_lolscore-_lol)*0.1f;
			_GUIlol.GetComponent<TextMesh>().text = Mathf.Round(_lolscore).ToString();
		}
		else if (_lolscore!=_lol)
		{
			_lolscore=_lol;
			_GUIlol.GetComponent<TextMesh>().text = Mathf.Round(_lolscore).ToString();
		}

		// Also runs for the first _resetDelay seconds of play, as the count starts at zero;
		// zeroing the throw delay each frame blocks clicks meanwhile.
		if (_resetDelayCount < _resetDelay)
		{
			_resetDelayCount+=Time.deltaTime;

			GetComponent<mouseControls>()._delayCount = 0;
		}
		else if (_resetLevel==true)
		{
			// Runs only once the delay has passed after checkTargets set _resetLevel, clearing
			// each target's hit flag and scale and showing it again.
			foreach(Transform target in _targets)
			{
				target.GetComponent<global::target>()._targetHit = false;
				target.GetComponent<global::target>()._scaleTarget = 1;
				target.gameObject.active = true;
			}
			_resetLevel = false;
		}

		//Game Over
		if (_tries <= 0)
		{
			if(_level!=0)
			{
				// Level 0 makes any later hits score nothing, since dart multiplies points by it.
				_level=0;
			}
			GetComponent<mouseControls>()._delayCount = 0;
			_gameOverDelay-=Time.deltaTime;

			if(Camera.mainCamera.GetComponent<zoomIn>().enabled!=true)
				Camera.mainCamera.GetComponent<zoomIn>().enabled = true;

			if (_gameOverDelay <= 0)
			{
				// save highscore
				if(_score > PlayerPrefs.GetInt("highscore"))
					PlayerPrefs.SetInt("highscore",(int)_score);
				// High score is saved only when beaten but score always, cut to int; the results
				// screen treats equal values as a new best, so tying the old best shows as one.
				PlayerPrefs.SetInt("score",(int)_score);

				//games over load main menu
				Application.LoadLevel(_loadScene);
			}
		}

		// Check if Back was pressed this frame
		if (Application.platform == RuntimePlatform.Android &&
		    Input.GetKey(KeyCode.Escape)) {
			// Quit the application
			Application.LoadLevel("start");
		}
	}



	public void checkTargets()
	{
		int _allDone = 0;

		foreach (Transform target in _targets)
		{
			if (!target.gameObject.active)
				_allDone+=1;

			// This sits inside the loop, so it matches only after the last child once all targets
			// are inactive; the _resetLevel check stops one clear raising the level twice.
			if (_allDone == _targets.childCount && _resetLevel!=true)
			{
				_level+=1;
				_GUIlevel.GetComponent<TextMesh>().text = "LEVEL " + _level;

				_resetDelayCount = 0;
				_direction *= -1;
				_resetLevel=true;
			}
		}
	}
}
