/*
 * Hides this object tree at start unless saved score equals saved high score.
 */
using UnityEngine;

public class active1 : MonoBehaviour
{
	public AudioClip _sound;

	public void Start()
	{
		if(PlayerPrefs.GetInt("highscore")!=PlayerPrefs.GetInt("score"))
		{
			gameObject.SetActiveRecursively(false);
			AudioSource.PlayClipAtPoint(_sound,transform.position);
		}
	}

	public void Update()
	{

	}
}
