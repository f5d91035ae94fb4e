/*
 * Shows the saved score preference, or 0 if none, on this TextMesh.
 */
using UnityEngine;

public class score : MonoBehaviour
{
    public void Start()
    {
        GetComponent<TextMesh>().text = PlayerPrefs.GetInt("score", 0).ToString();
    }
}
