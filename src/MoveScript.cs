using UnityEngine;

public class MoveScript : MonoBehaviour
{
	public Vector2 speed = new Vector2(10, 10);
	public Vector2 direction = new Vector2(1, -1);
	public bool tacklePlayer;
	
	private Vector2 tackleDirection;
	private Vector2 movement;
	private GameObject player;

	void Awake()
	{
		// Each defender runs at 1.0 to 1.2 times the base speed, fixed for its lifetime.
		speed *= Random.Range(1.0f, 1.2f); // A little randomness in there!
		player = GameObject.FindGameObjectWithTag("Player");
		Reset();
	}
	
	/// <summary>
	/// Clears direction, so the defender stands still until it next decides to tackle.
	/// </summary>
	public void Reset()
	{
		tackleDirection = Vector2.zero;
		movement = Vector2.zero;
		tacklePlayer = false;
		rigidbody2D.velocity = Vector2.zero;
		direction = Vector2.zero;
	}

	void Update()
	{
		// Aim is chosen once per chase; a zero tackle direction marks it as not yet chosen.
		if(tacklePlayer && tackleDirection == Vector2.zero)
		{
			// Small chance to run straight at the player,
			// otherwise run towards a point just ahead of the player
			var rand = Random.Range (0, 100);
			// Values 0 to 10 give about an 11 percent chance of aiming straight at the player.
			if(rand <= 10)
			{
				// Get the new direction where the player is
				var dif = player.transform.position - this.transform.position;
				var distance = dif.magnitude;
				// Normalising gives unit length, so speed alone sets how fast the defender runs.
				tackleDirection = dif / distance;
			}

			else if (rand <= 100)
			{
				// Get the new direction just ahead of the player
				var aimPoint = player.transform.position;
				// Aims one unit above the player.
				aimPoint.y += 1;
				var dif = aimPoint - this.transform.position;
				var distance = dif.magnitude;
				tackleDirection = dif / distance;
			}
			
			
			// Zeroing the upward part leaves a shorter vector, so the defender moves slower
			// sideways.
			if(tackleDirection.y > 0) /* the defender cannot bump into the player from behind */
			{
				tackleDirection.y = 0;
			}
			
			direction = tackleDirection;
		}

		if(direction != Vector2.zero)
		{
			/* Move the defender towards the direction they will be tackling the player from */
			movement = new Vector2(speed.x * direction.x, speed.y * direction.y); 
		}
	}
	
	void FixedUpdate()
	{
		// Applied in FixedUpdate so the physics step uses the movement set in Update.
		rigidbody2D.velocity = movement;
	}
}
