/*
 * Tracks a target on the horizontal plane only, copying its x and z each frame while keeping this
 * object's starting height.
 */
using UnityEngine;

public class FollowTransform : MonoBehaviour
{
	public Transform target;

	private Vector3 targetFlatPos;

	private void Start()
	{
		targetFlatPos = transform.position;
	}

	private void Update()
	{
		targetFlatPos.x = target.position.x;
		targetFlatPos.z = target.position.z;
		transform.position = targetFlatPos;
	}
}
