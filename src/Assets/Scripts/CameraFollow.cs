using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	private Vector3 distance;

	void Start()
	{
		distance = transform.position - target.position;
	}

	void Update()
	{
		transform.position = target.position + distance;
	}

	// the horse is dying: it runs on out of view
	void DisableSelf()
	{
		enabled = false;
	}
}
