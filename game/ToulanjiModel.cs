/*
 * Plain data row: name, shot count, hit ratio and high score.
 */
using UnityEngine;

public class ToulanjiModel {
    public string name { get; set; }
    public int shootCount { set; get; }
    public float hitRatio { get; set; }
    public int highScore { get; set; }

}
