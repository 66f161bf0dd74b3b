using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using AssemblyCSharp;

public class ScrollingScript : MonoBehaviour 
{
	public GameObject enemy;
	public bool isLinkedToCamera = false;
	public bool isLooping = false;
	public Vector2 speed = new Vector2 (30, 30);
	public float DefenderSpawnDistance = .75f;
	public Vector2 direction = new Vector2(-1, 0);
	public bool spawnEnemies = true;

	private Vector3 movement = Vector3.zero;
	private SpawnScript _spawnScript;
	public GameObject scriptsGameObject;

	private List<Transform> backgroundPart;

	void Awake () {
		_spawnScript = scriptsGameObject.GetComponent<SpawnScript> ();
	}

	// Use this for initialization
	void Start () 
	{
		if( isLooping ) 
		{
			backgroundPart = new List<Transform>();
			
			for(int i = 0; i < transform.childCount; i++) 
			{
				Transform child = transform.GetChild(i);
				
				if(child.renderer != null) 
				{
					backgroundPart.Add(child);
				}
			}
			
			// Sorting by y makes the first entry the lowest section, which is the next one to
			// recycle, and the last entry the highest.
			backgroundPart = backgroundPart.OrderBy(
				t => t.position.y
				).ToList();
		}
	}
	void FixedUpdate()
	{
		if (rigidbody2D != null) {
			// Only the y of the per-frame movement is applied, and the current x velocity is kept
			// as is.
			rigidbody2D.velocity = new Vector3(rigidbody2D.velocity.x, movement.y);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		movement = new Vector3(
			speed.x * direction.x,
			speed.y * direction.y,
			0);

		movement *= Time.deltaTime;
		transform.Translate(movement);

		if(isLooping) 
		{ 
			// Get the first object.
			// The list is ordered from bottom (y position) to top.
			Transform firstChild = backgroundPart.FirstOrDefault();
			if (firstChild != null) {
				if (firstChild.position.y < Camera.main.transform.position.y) {
					// Check if the child is already (partly) before the camera.
					// We test the position first because the IsVisibleFrom
					// method is a bit heavier to execute.
					if (firstChild.renderer.IsVisibleFrom (Camera.main) == false) {

						// This is the camera's depth offset, so ViewportToWorldPoint gives edges
						// on this object's plane.
						float clampDistance = (this.transform.position - Camera.main.transform.position).z;

						float leftBoundary = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, clampDistance)).x + 0.4f;

						float rightBoundary = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, clampDistance)).x - 0.4f;

						// Get the last child position.
						Transform lastChild = backgroundPart.LastOrDefault ();

						Vector3 lastPosition = lastChild.transform.position;
						Vector3 lastSize = (lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);

						// Set the position of the recyled one to be AFTER
						// the last child.
						// Note: Only works for vertical scrolling currently.
						firstChild.position = new Vector3 (
								firstChild.position.x,
								lastPosition.y + lastSize.y,
								firstChild.position.z);

						// Set the recycled child to the last position
						// of the backgroundPart list.
						backgroundPart.Remove (firstChild);
						// Moving the section to the end of the list keeps it sorted from bottom to
						// top.
						backgroundPart.Add (firstChild);

						var size = firstChild.renderer.bounds.extents;
						var center = firstChild.renderer.bounds.center;

						// spawn defenders
						var height = size.y * 2;
						// With a 20-unit section, 20 / 4 gives 5 rows, each 4 units apart.
						var defenderHeight = height / (int)(height / 4);
						var defenderStep = (int)(height / 4);
						if (spawnEnemies && enemy != null) {
							for (int stepIdx = 0; stepIdx < defenderStep; stepIdx++) {
								var NumberOfLanes = 4;
								var laneSize = 5.4f / NumberOfLanes;
								// The lane chosen here gets no defender in this row, so the row
								// has a gap. Random.Range with ints excludes the upper bound, so
								// the result is 0 to 3.
								var LaneNumberToExclude = UnityEngine.Random.Range(0, NumberOfLanes);
								var defenderYMax = float.MinValue;
								for (int x = 0; x < NumberOfLanes; x++) {
									if (x == LaneNumberToExclude) {
										continue;
									}
									var yPosition = center.y - size.y + stepIdx * defenderHeight + UnityEngine.Random.Range(0f, 2f);
									// Lanes start at -2.7 and are 1.35 apart, with a jitter of
									// ±0.25. The clamp keeps each defender 0.4 units inside the
									// camera's side edges.
									var xPosition = -2.7f + UnityEngine.Random.Range(-.25f, .25f) +laneSize * x;
									xPosition = UnityEngine.Mathf.Clamp(xPosition, leftBoundary, rightBoundary);
									var position = new Vector3(xPosition, yPosition, 0);
									_spawnScript.SpawnDefender(position);
									if (yPosition > defenderYMax) {
										defenderYMax = yPosition;
									}
								}
							}

						}

					}
				}
			}
		}
	}
}
