/*
 * Keeps exactly one player in play. It spawns the player at a fixed start point and makes the
 * virtual camera follow it. Each frame, if no Player-tagged object exists, it spawns a new player
 * at the latest location set by a checkpoint through setSpawn.
 */
using Cinemachine;
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    public GameObject player;
    public CinemachineVirtualCameraBase cam;

    private Vector2 location;
    // Start is called before the first frame update
    void Start()
    {
        location = new Vector2(0f, -4.5f);
        GameObject p = Instantiate(player, location, Quaternion.identity);
        cam.Follow = p.transform;
    }

    public void Update()
    {
        // Destroyed objects vanish at the end of the frame, so the respawn happens on the frame
        // after the player is destroyed.
        if (GameObject.FindGameObjectsWithTag("Player").Length == 0)
        {
            GameObject p = Instantiate(player, location, Quaternion.identity);
            cam.Follow = p.transform;
        }
    }

    public void setSpawn(Vector2 location)
    {
        this.location = location;
    }
}
