/*
 * Mutable game counters and flags reached through the static Current. Each constructor call points
 * Current at the newest Data, and before any Data is built Current is null.
 */
using UnityEngine;

public class Data
{

    public Data() {
        Current = this;
    }

    public static Data Current { get; private set; }

    public int viewIndex { get; set; }
    public int totalGoalsNum { get; set; }
    public int goalsNum { get; set; }

    public int continueNum { get; set; }
    public int scoreNum { get; set; }
    public int shootNormalNum { get; set; }
    public int shootColorNum { get; set; }
    public int curNum { get; set; }
    public int progressNum { get; set; }
    public int totalNum { get; set; }

    public int cameraIndex { get; set; }
    public bool nearOrFar { get; set; }

    public int second { get; set; }
}
