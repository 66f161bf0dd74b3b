using UnityEngine;
using AssemblyCSharp;

public class EnemyScript : MonoBehaviour
{
	private bool hasSpawn;
	private MoveScript moveScript;
	private ScoreTrackerScript scoreScript;
	private SpriteRenderer _renderer;
	private Animator _animator;
	private GameObject _player;
	private SpawnScript _spawnScript;

	// Used to track when to reward the points to the player - so we give the reward when youd out-dribble a defender. But don't to this twice per defender
	private bool rewarded;
	
	// So we only update the zposition once when the defender gets past the player
	private bool updatedZPosition;

	// Use this for initialization
	void Awake ()
	{
		var scripts = GameObject.FindGameObjectWithTag("Scripts");
		moveScript = GetComponent<MoveScript>();
		scoreScript = scripts.GetComponent<ScoreTrackerScript>();
		_renderer = GetComponentInChildren<SpriteRenderer>();
		_animator = GetComponent<Animator>();
		_player = GameObject.FindGameObjectWithTag("Player");
		_spawnScript = scripts.GetComponent<SpawnScript>();
	}
	
	// Once the player is below the defender, the defender will now chase after the player
	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			// Only a player already below the defender triggers the chase.
			if (collider.gameObject.transform.position.y < this.transform.position.y)
			{
				moveScript.tacklePlayer = true;
				_animator.SetBool("Running", true);
			}
		}
	}
	
	/// <summary>
	/// Returns a pooled defender to its idle state: invisible to collisions, not moving, not yet
	/// rewarded. Called before every reuse.
	/// </summary>
	public void Reset()
	{
		hasSpawn = false;
		this.collider2D.enabled = false;
		moveScript.enabled = false;
		_animator.SetBool("Running", false);
		moveScript.Reset();
		updatedZPosition = false;
		rewarded = false;
	}
	
	void Start()
	{
		Reset();
	}
	
	// Update to see if the object is spawing on or off the screen and spawn if that's the case
	void Update ()
	{
		if(!hasSpawn)
		{
			if(_renderer.IsVisibleFrom(Camera.main))
			{
				/* Target is in the frustum, so spawn it */
				Spawn();
			}
		}
		
		else
		{	
			if(!_renderer.IsVisibleFrom(Camera.main))
			{
				/* Target went off the screen, so despawn it */
				var defendObject = new DefenderObject();
				defendObject.obj = this.gameObject;
				defendObject.enemyScript = this;
				// Leaving the screen sends the defender back to the pool; the pool is expected to
				// Reset it.
				_spawnScript.AddToPool(defendObject);
			}
		}
		
		// Once the defender goes past the player, update the sprite renderer, so he sprites go behind the player
		if (transform.position.y < _player.transform.position.y && ! updatedZPosition)
		{
			// Set first so the z change happens once per spawn, until Reset.
			updatedZPosition = true;
			// Update the game object to go aehind the player in terms of z-displaying.
			transform.position = new Vector3(this.transform.position.x, this.transform.position.y, _player.transform.position.z - 1f);
		}
		
		// If the player is past the defender, and we've not rewarded his points, then reward the player's score, but let's show some points too!
		if (hasSpawn == true && scoreScript != null && !rewarded)
		{
			if(rigidbody2D.transform.position.y < _player.transform.position.y)
			{
				rewarded = true;
				var oldScore = scoreScript.getScore();
				scoreScript.RewardDefender();
				var newScore = scoreScript.getScore();
				
				// Points text appears only when RewardDefender actually raised the score; the
				// shown value is the gain, such as +5 for 10 to 15.
				if(newScore > oldScore)
				{
					var location = Camera.main.WorldToViewportPoint(_player.transform.position);
					var diff = newScore - oldScore;
					// Fixed near the right edge, just above the player.
					SpawnPts(0.85f, location.y + 0.1f, diff);
				}
			}
		}
	}
	
	/* Spawn the text, but make sure it is on the screen and within a valid margin
	 * 
	 * x = x coordinate to spawn the text
	 * y = y coordinate to spawn the text
	 * value = current score value to display in text
	 */
	void SpawnPts(float x, float y, int value)
	{
		x = Mathf.Clamp(x, 0.05f, 0.95f);
		y = Mathf.Clamp(y, 0.05f, 0.9f);
		_spawnScript.SpawnText(new Vector3(x,y,0), "+" + value);
	}
	
	void Spawn()
	{
		hasSpawn = true;
		this.collider2D.enabled = true;
		moveScript.enabled = true;
	}
}
