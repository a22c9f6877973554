/*
 * Tracks nut collection for the HUD. In Awake it counts every Nut-tagged object and shows "0 /
 * total". NutController raises the count, and GoalController reads both the total and the count.
 * The count happens in Awake so it is ready before any Start reads it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public TextMeshProUGUI nutCount;
    private string currText;
    private int totalNuts, currNuts;
    // Start is called before the first frame update
    void Awake()
    {
        // Only nuts present when the scene loads are counted. With 3 nuts, the text reads "0 / 3".
        GameObject[] nuts = GameObject.FindGameObjectsWithTag("Nut");
        totalNuts = nuts.Length;
        currText = nutCount.text;
        nutCount.text = 0.ToString() + " / " + totalNuts.ToString();
        currNuts = 0;
    }

    public void updateNutCount()
    {
        currText = nutCount.text;
        currNuts = currNuts + 1;
        nutCount.text = currNuts.ToString() + " / " + totalNuts.ToString();
        // The text turns gold only when the count reaches the total exactly. For example, "3 / 3"
        // with 3 nuts.
        if(currNuts == totalNuts)
        {
            nutCount.color = new Color(1f, 0.8f, 0f);
        }
    }

    public int getTotalNuts()
    {
        return totalNuts;
    }

    public int getNutCount()
    {
        return currNuts;
    }
}
