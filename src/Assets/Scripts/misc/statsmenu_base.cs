/*
 * Stats row for a saved duration: each enable reads the seconds stored under the time key plus the
 * current difficulty and writes them to the child TextMesh.
 */
using UnityEngine;

public class statsmenu_base : MonoBehaviour {

    public string time;
    protected TextMesh label;
    protected TextMesh val;

    protected void Awake()
    {
        label = GetComponent<TextMesh>();
        val = transform.GetChild(0).GetComponent<TextMesh>();
    }

    public virtual void OnEnable()
    {
        GetTime(SaveManager.GetInt(time + Leaderboard.difficulty));
    }

    protected void GetTime(int seconds)
    {
        // Zero or negative means no recorded time.
        if (seconds <= 0)
        {
            val.text = "???";
            return;
        }

        // Example: 3725 s gives 62 minutes and 1 hour, then 5 s and 2 minutes, shown as 1H 2M 5S.
        int minutes = seconds / 60;
        int hours = minutes / 60;
        seconds %= 60;
        minutes %= 60;

        if (hours > 0)
        {
            val.text = hours + "H " + minutes + "M " + seconds + "S";
        }
        else
        {
            val.text = minutes + "M " + seconds + "S";
        }
    }
}
