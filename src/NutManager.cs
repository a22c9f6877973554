using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NutManager : MonoBehaviour
{
    private int count;
    private TextMeshProUGUI text;
    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        text = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void increaseCount()
    {
        // The pre-increment shows the new count, so the first call displays "X 1".
        text.text = "X " + (++count).ToString();
    }
}
