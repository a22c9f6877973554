/*
 * Makes a collectible nut. On contact with the player, it raises the UIManager count, plays the
 * pickup sound, and destroys itself, so it can be collected only once.
 */
using TMPro;
using UnityEngine;

public class NutController : MonoBehaviour
{
    private GameObject UIM, AM;
    // Start is called before the first frame update
    void Start()
    {
        UIM = GameObject.FindGameObjectWithTag("UIManager");
        AM = GameObject.FindGameObjectWithTag("AudioManager");
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            UIM.GetComponent<UIManager>().updateNutCount();
            AM.GetComponent<AudioManager>().playPickup();
            Destroy(gameObject);
        }
    }
}
