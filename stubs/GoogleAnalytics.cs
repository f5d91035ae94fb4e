/*
 * Stand-in for the Google Analytics plugin: one object, kept across scene loads, that prints each
 * screen it is told of as "analytics: screen NAME".
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public void Main()
	{
		if (instance)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void LogScreen(string title)
	{
		System.Console.WriteLine("analytics: screen " + title);
	}
}
