/*
 * Classifies mouse-button (or single-touch) swipes and slides the object between lanes at x = -1,
 * 0 and 1. Update stores the press position, and on release compares horizontal and vertical
 * travel. It logs vertical swipes and clears the stored distances. Lane changes happen only
 * through MoveL and MoveR. Each starts a coroutine that eases toward the target lane for about
 * half a second, then snaps onto it.
 */
using UnityEngine;
using System.Collections;

public class SwipeManager : MonoBehaviour {

    private Vector3 touchDownPos;
    private Vector3 touchUpPos;
    private float xDist;
    private float yDist;
    public AudioClip jumpSound;
    public int speed;

    // Use this for initialization
    void Start () {

        // Starts on the middle lane, keeping the current height and depth.
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        // Overrides any value set on the component before Start.
        speed = 16;
    }
	
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touchDownPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            touchUpPos = Input.mousePosition;
            xDist = touchUpPos.x - touchDownPos.x;
            yDist = touchUpPos.y - touchDownPos.y;

            // Horizontal wins only if it beats vertical and exceeds one pixel. Equal travel, or at
            // most one pixel, matches neither branch.
            if (Mathf.Abs(xDist) > Mathf.Abs(yDist) && Mathf.Abs(xDist) > 1)
            {
                // A horizontal swipe only clears the distances here.
                xDist = yDist = 0;
            }
            else if (Mathf.Abs(yDist) > Mathf.Abs(xDist) && Mathf.Abs(yDist) > 1)
            {
              
                if (yDist > 0)
                {
                    // An upward swipe below y = 0.4 exits early without clearing the distances.
                    if (transform.position.y < 0.4)
                    {
                        return;
                    }
                }
                // Reached by downward swipes and by upward swipes at y >= 0.4.
                Debug.Log("Swipe down");
                xDist = yDist = 0;

            }
        }
    }
    

    IEnumerator MoveLeft()
    {
        float newXPose = 0;
        // The int cast truncates toward zero, so any x in (-1, 1) counts as the middle lane. For
        // example, x = -0.5 gives 0 and a target of -1.
        if ((int)transform.position.x == 0)
        {
            newXPose = -1;
        }
        else if (transform.position.x >= 1)
        {
            newXPose = 0;
        }

        float counter = 0;
        while (counter < 1)
        {
            // Doubling deltaTime makes counter reach 1 after roughly 0.5 seconds.
            counter += Time.deltaTime * 2;

            // Lerping from the current position with a growing t eases out toward the target.
            transform.position = Vector3.Lerp(transform.position, new Vector3(newXPose, transform.position.y, transform.position.z), counter);
            yield return 0;
        }
        // Snaps exactly onto the lane, since the lerp stops at whatever the last frame reached.
        transform.position = new Vector3(newXPose, transform.position.y, transform.position.z);
    }

    IEnumerator MoveRight()
    {
        float newXPose = 0;
        if ((int)transform.position.x == 0)
        {
            newXPose = 1;
        }
        else if (transform.position.x <= -1)
        {
            newXPose = 0;
        }	
        float counter = 0;
        while (counter < 1)
        {
            counter += Time.deltaTime * 2;

            transform.position = Vector3.Lerp(transform.position, new Vector3(newXPose, transform.position.y, transform.position.z), counter);
            yield return 0;
        }
        transform.position = new Vector3(newXPose, transform.position.y, transform.position.z);
    }  

    public void MoveL()
    {
        // These checks match MoveLeft's two branches, so its default target of 0 is never reached
        // from here. At x <= -1 nothing happens.
        if ((int)transform.position.x == 0 || transform.position.x >= 1)
        {
            StartCoroutine(MoveLeft());
        }

    }
    public void MoveR()
    {
        // This mirrors MoveL, so at x >= 1 no move starts.
        if ((int)transform.position.x == 0 || transform.position.x <= -1)
        {
            StartCoroutine(MoveRight());
        }

    }
}
