/*
 * Spins this object about the world's up axis at _speed degrees per second and puts the texture
 * for the wheel's level (2 to 10) on its material.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
	private Transform _thisTransform;

	public float _speed = 1f;
	public Texture level2;
	public Texture level3;
	public Texture level4;
	public Texture level5;
	public Texture level6;
	public Texture level7;
	public Texture level8;
	public Texture level9;
	public Texture level10;
	public Transform _wheel;

	public int levelnum;

	public void Start()
	{
		_thisTransform = transform;
	}

	public void Update()
	{
		// Spins around the world up axis at _speed degrees per second, independent of frame rate.
		_thisTransform.Rotate(Vector3.up * _speed * Time.deltaTime, Space.World);

		// Reads the level from the wheel every frame, so the texture follows level changes without
		// any notification.
		levelnum = _wheel.GetComponent<level>()._level;
		// Level 1 and values outside 2 to 10 match no case, so the material keeps whatever texture
		// it last had.
		switch (levelnum)
		{
			case 2:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level2);
				break;
			case 3:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level3);
				break;
			case 4:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level4);
				break;
			case 5:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level5);
				break;
			case 6:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level6);
				break;
			case 7:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level7);
				break;
			case 8:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level8);
				break;
			case 9:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level9);
				break;
			case 10:
				GetComponent<Renderer>().material.SetTexture("_MainTex", level10);
				break;
		}
	}
}
