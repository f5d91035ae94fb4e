/*
 * Eases the target's x and y scale toward a goal each frame. Once the target shrinks to 0.1 or
 * below, it hides itself and has the level component two parents up check the targets. It also
 * picks its texture from the wheel's level number.
 */
using UnityEngine;

public class target : MonoBehaviour
{
    private Transform _thisTransform;

    public int _goodScore = 100;
    public int _greatScore = 200;
    public int _bullseyeScore = 400;
    public int _lol;
    internal float _scaleTarget = 1f;
    internal bool _targetHit;
    public Texture target1;
    public Texture target2;
    public Texture target3;
    public Texture target4;
    public Texture target5;

    public Transform _wheel;
    public int levelnum;

    public void Start()
    {
        _thisTransform = transform;
    }

    public void Update()
    {
        Debug.Log(gameObject);

        if (Mathf.Abs(_thisTransform.localScale.x - _scaleTarget) > 0.1f)
        {
            Vector3 scale = _thisTransform.localScale;
            // Each frame closes a fifth of the gap, so easing from 1 toward 0 gives x scales of
            // 0.8, then 0.64.
            scale.x = scale.x - (scale.x - _scaleTarget) * 0.2f;
            scale.y = scale.y - (scale.y - _scaleTarget) * 0.2f;
            _thisTransform.localScale = scale;
        }
        else if (_thisTransform.localScale.x != _scaleTarget)
        {
            // Within 0.1 of the goal, the scale snaps to it exactly.
            Vector3 scale = _thisTransform.localScale;
            scale.x = _scaleTarget;
            scale.y = _scaleTarget;
            _thisTransform.localScale = scale;
        }

        // The active check limits the level notification to one call per shrink.
        if (_thisTransform.localScale.x <= 0.1f && _thisTransform.gameObject.activeInHierarchy == true)
        {
            _thisTransform.gameObject.SetActive(false);

            // Needs the level component on the grandparent transform.
            _thisTransform.parent.parent.GetComponent<level>().checkTargets();
        }

        levelnum = _wheel.GetComponent<level>()._level;

        // Levels 3 and 5 both use target1, while levels such as 6 fall to target3.
        switch (levelnum)
        {
            case 3:
                GetComponent<Renderer>().material.SetTexture("_MainTex", target1);
                break;
            case 4:
                GetComponent<Renderer>().material.SetTexture("_MainTex", target2);
                break;
            case 5:
                GetComponent<Renderer>().material.SetTexture("_MainTex", target1);
                break;
            case 7:
                GetComponent<Renderer>().material.SetTexture("_MainTex", target4);
                break;
            case 8:
                GetComponent<Renderer>().material.SetTexture("_MainTex", target5);
                break;
            default:
                GetComponent<Renderer>().material.SetTexture("_MainTex", target3);
                break;
        }
    }
}
