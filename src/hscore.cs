/*
 * Shows a new-high-score message when saved score equals high score, otherwise the best score.
 */
using UnityEngine;

public class hscore : MonoBehaviour
{
	public void Start()
	{
		if(PlayerPrefs.GetInt("highscore")==PlayerPrefs.GetInt("score"))
			GetComponent<TextMesh>().text=" You're the Boss !! \n NEW HIGH SCORE !!";
		else
			GetComponent<TextMesh>().text="Forever Alone !!\n You cant pass "+PlayerPrefs.GetInt("highscore",0);

	}
}
