/*
 * Keeps one tagged object alive across scene loads and destroys any copy that finds others with
 * the same tag.
 */
using UnityEngine;

public class unique : MonoBehaviour
{
    public string _uniqueTag = "Music";
    bool _unique;

    public void Start()
    {
        GameObject[] musicObj = GameObject.FindGameObjectsWithTag(_uniqueTag);
        if (musicObj.Length == 1)
        {
            DontDestroyOnLoad(gameObject);
            _unique = true;
        }
        else if(!_unique)
        {
            Destroy(gameObject);
        }
    }
}
