using UnityEngine;

public class CloseCallScrollingText : MonoBehaviour
{
	public float scroll = 0.05f; /* The speed to scroll up */
	public float duration = 1.5f; /* The amount of time it takes for the text to scroll from start to finish */
	public float alpha;
	private SpawnScript _spawnScript;
	
	void Awake ()
	{
		var scripts = GameObject.FindGameObjectWithTag("Scripts");
		_spawnScript = scripts.GetComponent<SpawnScript>();
	}

	// Use this for initialization
	void Start ()
	{
		alpha = 1;
	}
	
	// Move the text up and fade it out
	void Update () 
	{
		if(alpha > 0)
		{	
			transform.position = new Vector3(transform.position.x, transform.position.y + scroll * Time.deltaTime, transform.position.z);
			// Alpha reaches zero after duration seconds, for example 1.5 s at 60 fps is 90 frames.
			alpha -=  Time.deltaTime / duration;
			guiText.material.color = new Color(guiText.material.color.r, guiText.material.color.g, guiText.material.color.b, alpha);  		
		}
		
		else
		{
			// Once faded, the text is handed back to the pool instead of being destroyed.
			_spawnScript.AddTextToPool(gameObject.transform);
		}
	}
}
