/*
 * Sets this object's active flag to true again every frame.
 */
using UnityEngine;

public class activefire : MonoBehaviour
{
	public Transform _wheel;

	public void Start()
	{

	}

	public void Update()
	{
		gameObject.active=true;
	}
}
