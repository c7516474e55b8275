/*
 * Shows a tracker marker above the player's x position only while the player is higher than half a
 * screen above this object.
 */
using UnityEngine;

public class TrackerCheck : MonoBehaviour
{
    public GameObject player;
    public GameObject tracker;
    private float ScreenHeight;

    // Use this for initialization
    void Start()
    {
        Vector3 bottomR = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, Camera.main.nearClipPlane));
        Vector3 topR = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Camera.main.nearClipPlane));
        // Visible world height along the camera's right edge at the near plane; half of it above
        // this object's y serves as the screen top.
        ScreenHeight = Vector3.Magnitude(topR - bottomR);
        tracker.renderer.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Only x follows the player; the tracker keeps its own y and sits at z 0.
        tracker.transform.position = new Vector3(player.transform.position.x, tracker.transform.position.y, 0f);
        if (player.transform.position.y >= transform.position.y + (ScreenHeight / 2))
        {
            tracker.renderer.enabled = true;
        }
        else
        {
            tracker.renderer.enabled = false;
        }
    }
}
