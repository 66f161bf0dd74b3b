/*
 * Makes the camera follow a target upward only. It keeps the vertical gap between target and
 * camera from startup and eases toward it, never moving down. Awake records the gap for an
 * inspector-assigned target; Start finds one tagged Player otherwise, and disables the component
 * if there is none.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public Transform followTransform;
    private Vector3 followStartPos;
    private Vector3 cameraStartPos;
    private float yDiff;
	public float moveSpeed = 1f;
	public float turnSpeed = 1f;

    private Vector3 goalPos;

    void Start()
	{
        if (!followTransform)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player)
            {
                followTransform = player.transform;
                yDiff = followTransform.position.y - this.transform.position.y;
            }
        }

        if (!followTransform)
            this.enabled = false;
    }

    /// <summary>
    /// Sets yDiff for an inspector-assigned target; Start sets it for a target found by tag.
    /// </summary>
    void Awake()
    {
        if (followTransform)
        {
            followStartPos = followTransform.position;
            cameraStartPos = this.transform.position;

            yDiff = followStartPos.y - cameraStartPos.y;
        }
    }

    // Update is called once per frame
    void Update()
	{
	    // The camera moves only when the target has climbed past the stored gap, so a falling
	    // target leaves it still.
	    if (followTransform.position.y - yDiff > this.transform.position.y)
	    {
	        goalPos = new Vector3(this.transform.position.x, followTransform.position.y - yDiff, -10);
            // Each frame covers a deltaTime*moveSpeed fraction of the remaining distance, e.g.
            // about 1/60 at 60 fps with moveSpeed 1.
            this.transform.position = Vector3.Lerp(this.transform.position, goalPos, Time.deltaTime * moveSpeed);
	    }
	}
}
