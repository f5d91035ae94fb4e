/*
 * Stand-in for the Google Analytics plugin: one object, kept across scene loads, that prints each
 * screen it is told of as "analytics: screen NAME".
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	// The first one made is the plugin's own object; a later copy removes itself.
	public GoogleAnalytics()
	{
		if (!instance)
			instance = this;
	}

	public void Main()
	{
		if (instance == this)
			DontDestroyOnLoad(gameObject);
		else
			Destroy(gameObject);
	}

	public void LogScreen(string title)
	{
		System.Console.WriteLine("analytics: screen " + title);
	}
}
