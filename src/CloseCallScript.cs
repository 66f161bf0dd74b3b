using UnityEngine;

public class CloseCallScript : MonoBehaviour
{
	public GameObject player;
	public ScoreTrackerScript _scoreTracker;
	
	private bool closeCall;
	private PlayerScript playerScript;
	private SpawnScript _spawnScript;
	
	/// <summary>
	/// Static so the throttle spans every close call trigger, not just this one.
	/// </summary>
	private static float lastTextShown = 0;
	private float delayBetweenTextShownInSeconds = 0.5f;

	// Use this for initialization
	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		playerScript = player.GetComponent<PlayerScript>();

		var scripts = GameObject.FindGameObjectWithTag("Scripts");
		_scoreTracker = scripts.GetComponent<ScoreTrackerScript>();
		_spawnScript = scripts.GetComponent<SpawnScript>();
	}
	
	// Once the player passes this point in game, see if it was from a close call
	void OnTriggerEnter2D(Collider2D collider) 
	{
		if (collider.gameObject.tag == "Player") 
		{
			// Only records the overlap; scoring waits until the player is 2 units past the
			// trigger.
			closeCall = true;
		} 
	}
	
	// If the player ran past this trigger and there was a close call, show the text and add to the score
	void Update() 
	{
		if(closeCall)
		{
			if (transform.position.y < (player.transform.position.y - 2))
			{
				var gameTime = Time.time;

				/* We don't want to show the text for every close call if it would put it on top of eachother and make it unreadable.
				 * So just skip showing the text if it was already show in x seconds */
				if (gameTime - lastTextShown <= delayBetweenTextShownInSeconds || playerScript.IsGameOver())
				{
					_scoreTracker.addCloseDribble();
					closeCall = false;
					return;
				}

				lastTextShown = gameTime;

				var location = Camera.main.WorldToViewportPoint(player.transform.position);
				SpawnPts(location.x, location.y + 0.2f);
				closeCall = false;
			}
		}
	}
	
	/* Spawn the text, but make sure it is on the screen and within a valid margin
	 * 
	 * x = x coordinate to spawn the text
	 * y = y coordinate to spawn the text
	 */
	void SpawnPts(float x, float y)
	{
		// Keeps the text inside the viewport margins, in viewport units from 0 to 1.
		x = Mathf.Clamp(x, 0.2f, 0.8f);
		y = Mathf.Clamp(y, 0.05f, 0.9f);
	
		_spawnScript.SpawnText(new Vector3(x,y,0), null);
		_scoreTracker.addCloseDribble();
	}
}
