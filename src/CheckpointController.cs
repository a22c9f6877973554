/*
 * Turns a trigger into a one-use checkpoint. When the player enters it, the PlayerSpawner found in
 * Start gets this position as its new respawn point, the dp prefab is spawned, and the checkpoint
 * removes itself so it cannot fire again.
 */
using UnityEngine;

public class CheckpointController : MonoBehaviour
{
    public GameObject dp;
    private PlayerSpawner ps;
    // Start is called before the first frame update
    void Start()
    {
        ps = FindObjectOfType<PlayerSpawner>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            ps.setSpawn(this.transform.position);
            // The dp prefab is placed 5 units straight below the checkpoint.
            Instantiate(dp, new Vector2(transform.position.x, transform.position.y-5), Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
