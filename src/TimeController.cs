/*
 * Shows the elapsed level time as minutes, a colon, and seconds to two decimal places. The time is
 * measured from Time.fixedTime at Start, and the display stops changing once end is called. Whole
 * minutes are moved into min as they pass, and the seconds part is padded to two digits.
 */
using System;
using TMPro;
using UnityEngine;

public class TimeController : MonoBehaviour
{
    private TextMeshProUGUI text;
    private int min;
    private float start;
    private bool freeze;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        min = 0;
        start = Time.fixedTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (!freeze)
        {
            // Minutes already counted are taken away, so time holds only the seconds of the
            // current minute, rounded to hundredths.
            double time = Math.Round(Time.fixedTime - start - (min * 60), 2);
            if (time < 10)
            {
                // Digits are added so that two decimals always show. At 5 seconds, 500 % 100 is 0,
                // giving "0:05.00". At 5.3 seconds, 530 % 10 is 0, giving "0:05.30".
                if (Math.Abs(Math.Round(time * 100) % 100) < 1)
                {
                    text.text = min.ToString() + ":0" + time.ToString() + ".00";
                }
                else if (Math.Abs(Math.Round(time * 100) % 10) < 1)
                {
                    text.text = min.ToString() + ":0" + time.ToString() + "0";
                }
                else
                {
                    text.text = min.ToString() + ":0" + time.ToString();
                }
            }
            else if (time < 60)
            {
                if (Math.Abs(Math.Round(time * 100) % 100) < 1)
                {
                    text.text = min.ToString() + ":" + time.ToString() + ".00";
                }
                else if (Math.Abs(Math.Round(time * 100) % 10) < 1)
                {
                    text.text = min.ToString() + ":" + time.ToString() + "0";
                }
                else
                {
                    text.text = min.ToString() + ":" + time.ToString();
                }
            }
            else
            {
                // When the seconds reach 60, one minute is added and the display shows whole
                // minutes. On the next frame, that minute is subtracted from time.
                min += 1;
                text.text = min.ToString() + ":" + "00.00";
            }
        }
    }

    /// <summary>
    /// freeze starts false by default and is never cleared, so the timer cannot restart once it has
    /// been stopped.
    /// </summary>
    public void end()
    {
        freeze = true;
    }
}
