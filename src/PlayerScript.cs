using UnityEngine;
using AssemblyCSharp;

public class PlayerScript : MonoBehaviour
{
	// x is the steering speed, y the running speed.
	public Vector2 speed = new Vector2(5, 4);

	private Vector2 movement;
	private bool gameOver;
	private ScoreTrackerScript scoreTracker;

	void Awake()
	{
		scoreTracker = GameObject.FindGameObjectWithTag("Scripts").GetComponent<ScoreTrackerScript>();
	}

	void Update()
	{
		if (gameOver)
		{
			return;
		}

		float steer = 0;
		// With nothing touched the input is the view's left edge, so it is only read while steering.
		if (Input.touchCount > 0 || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
		{
			// The target is kept inside the view's side edges.
			float halfWidth = renderer.bounds.extents.x;
			float left = Camera.main.ViewportToWorldPoint(Vector3.zero).x + halfWidth;
			float right = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x - halfWidth;
			float target = Mathf.Clamp(ControlUtils.GetHorizontalInput(), left, right);
			// Full speed until a unit from the target, then slowing, so it never overshoots.
			steer = Mathf.Clamp(target - transform.position.x, -1, 1);
		}
		movement = new Vector2(speed.x * steer, speed.y);
	}

	void FixedUpdate()
	{
		rigidbody2D.velocity = movement;
	}

	// Touching a defender's body ends the game.
	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.tag == "Enemy" && !gameOver)
		{
			gameOver = true;
			movement = Vector2.zero;
			if (scoreTracker.getScore() > scoreTracker.GetBestScore())
			{
				scoreTracker.UpdateBestScore();
			}
			ScreenFade.FadeUp(0.5f, 0, () => { Application.LoadLevel("Menu"); });
		}
	}

	public bool IsGameOver()
	{
		return gameOver;
	}
}
