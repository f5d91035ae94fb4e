/*
 * Shows the wheel figure's face: a hurt mesh set by dart stays until _hurtTime drops past -0.3,
 * then mesh 0 returns.
 */
using UnityEngine;

public class face : MonoBehaviour
{
	private Transform _thisTransform;
	private MeshFilter _thisMeshFilter;

	public Mesh[] _faces;
	public float _hurtTime;

	public AudioClip[] _audioOuch;

	public void Start()
	{
		_thisTransform = transform;
		_thisMeshFilter = gameObject.GetComponent<MeshFilter>();
	}

	public void Update()
	{
		if (_hurtTime > -0.3f)
			_hurtTime-=Time.deltaTime;
		else if (_thisMeshFilter.sharedMesh != _faces[0])
			_thisMeshFilter.mesh = _faces[0];


		// Tilts against the wheel's spin; a speed of 20 gives -2 degrees.
		float zRot = -0.1f*_thisTransform.parent.GetComponent<level>()._speed;
		Vector3 angles = _thisTransform.localEulerAngles;
		angles.z = zRot;
		_thisTransform.localEulerAngles = angles;
	}
}
