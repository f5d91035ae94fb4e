/*
 * Loads the named scene on a left click or tap, ignoring input until the delay runs out.
 */
using UnityEngine;

public class tapToPlay : MonoBehaviour
{
    public string _sceneName = "memes";
    public float _tapDelay = 1f;

    public void Update()
    {
        if (_tapDelay <= 0)
        {
            if (Input.GetMouseButtonDown(0)) Application.LoadLevel(_sceneName);
        }
        else
        {
            // With the default delay of 1, taps are ignored for about a second.
            _tapDelay -= Time.deltaTime;
        }
    }

    public void Main()
    {
        if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("Start");
    }
}
