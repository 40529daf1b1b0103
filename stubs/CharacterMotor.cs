// Stand-in for CharacterMotor from Unity's Standard Assets: only the jump that inputJump asks for.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool inputJump = false;
	private bool jumping;
	private float groundHeight, verticalSpeed;
	private const float JumpSpeed = 8f, Gravity = 20f;

	/// <summary>
	/// Only a vertical jump moves here; Unity's CharacterMotor also applies inputMoveDirection.
	/// </summary>
	void Update()
	{
		if(!jumping && inputJump)
		{
			jumping = true;
			groundHeight = transform.position.y;
			verticalSpeed = JumpSpeed;
		}
		if(!jumping)
			return;
		verticalSpeed -= Gravity * Time.deltaTime;
		float rise = verticalSpeed * Time.deltaTime;
		if(transform.position.y + rise <= groundHeight)
		{
			rise = groundHeight - transform.position.y;
			jumping = false;
		}
		GetComponent<CharacterController>().Move(new Vector3(0, rise, 0));
	}
}
