using UnityEngine;

/*Variables:
 * angleTolerance- how far off from what it should be. has moral objections to being 0
 * rotateStart- where the platform is rotating from (internal)
 * rotateEnd- where the platform needs to move to (internal)
 * rotateLeft- reached the limit to left (internal)
 * rotateRight- reached the limit to right (internal)
 * currentAngle- current rotation of the platform (internal)
 * rotateNeutral- To stop the rotation from automatically resuming (internal)
 * 
 */
/// <summary>
/// Platform that starts at a random right angle and, if active, turns 90 degrees left or right
/// every changeTimerLimit seconds.
/// </summary>
public class PlatformRotate : MonoBehaviour {
    public float currentAngle;

	public bool rotateLeft;
	public bool rotateRight;

	private float rotateStart;
	private float rotateEnd;

    public float changeTimer;
    public float changeTimerLimit = 1f;
    public float angleTolerance = 1f;

    private bool rotateNeutral = true;

    private bool active = true;

    void Start()
    {
        // The int overload of Random.Range excludes the max, giving 0 to 3.
        switch (Mathf.FloorToInt(Random.Range(0, 4)))
        {
            case 0:
                currentAngle = 0f;
                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                break;
            case 1:
                currentAngle = 90f;
                transform.eulerAngles = new Vector3(0f, 0f, 90f);
                break;
            case 2:
                currentAngle = 180f;
                transform.eulerAngles = new Vector3(0f, 0f, 180f);
                break;
            case 3:
                currentAngle = 270f;
                transform.eulerAngles = new Vector3(0f, 0f, 270f);
                break;
        }
        // The value is 0 to 10, so 0 to 6 is active: 7 out of 11 platforms rotate.
        float chance = Mathf.FloorToInt(Random.Range(0, 11));
        active = chance < 7 ? true : false;        
    }

	// Update is called once per frame
	void Update ()
    {
        //only activate if inside the bool that decides if applicable or not
        if (active == true)
        {
            //changeTimeLimit in effect
            changeTimer += Time.deltaTime;
            //decision making for how to change angle... kinda
            if (changeTimer >= changeTimerLimit && rotateNeutral == true)
            {
                // 0 turns right (minus 90), 1 turns left (plus 90).
                RotateDirection(Mathf.FloorToInt(Random.Range(0, 2)));
                // Blocks new turns until RotatePlatform reaches the target and sets this back to
                // true.
                rotateNeutral = false;
                changeTimer = 0f;
                audio.Play();
            }

            //rotation logic
            if (rotateLeft == true)
            {
                RotatePlatform(currentAngle, rotateEnd);
            }
            else if (rotateRight == true)
            {
                RotatePlatform(currentAngle, rotateEnd);
            }

            //Limits roations to 360 degrees or less
            if (currentAngle >= 360f || currentAngle <= -360f)
            {
                // Wrapping runs after the turn finishes, so the next target is computed from the
                // wrapped angle.
                currentAngle = (currentAngle > 0f) ? currentAngle - 360f : currentAngle + 360f;
            }
        }
	}

    void RotateDirection(float direction)
    {
        if (direction == 0)
        {
            rotateStart = currentAngle;
            rotateEnd = currentAngle - 90f;
            rotateRight = true;
        }
        else
        {
            rotateStart = currentAngle;
            rotateEnd = currentAngle + 90f;
            rotateLeft = true;
        }
    }

	/// <summary>
	/// Eases 1% of the remaining angle per frame, so speed depends on frame rate; it snaps to the
	/// target once within angleTolerance.
	/// </summary>
	void RotatePlatform (float RotateFrom, float RotateTo){

        if (rotateStart < RotateTo)
        {
            // Rotate freom 270 To 0
            currentAngle = Mathf.LerpAngle(RotateFrom, RotateTo, 0.01f);

            // With a zero tolerance the eased angle only nears the target and may never snap.
            if (currentAngle >= RotateTo - angleTolerance)
            {
                currentAngle = RotateTo;
                rotateLeft = false;
                rotateNeutral = true;
            }
        }
        else if (rotateStart > RotateTo)
        {
            if(rotateStart == 0f)
            {
                rotateStart = 360f;
            }
            // Rotate from 0 To 270
            currentAngle = Mathf.LerpAngle(RotateFrom, RotateTo, 0.01f);

            if (currentAngle <= RotateTo + angleTolerance)
            {
                currentAngle = RotateTo;
                rotateRight = false;
                rotateNeutral = true;
            }

        }

        // The platform's Z rotation is set from currentAngle every frame while turning.
        transform.eulerAngles = new Vector3(0f, 0f, currentAngle);
	}        

}
