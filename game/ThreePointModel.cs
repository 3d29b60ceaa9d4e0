/*
 * Per-player row for the three-point table, filled by LoadThreePointData, including the derived
 * hitRatio and curScore.
 */
using UnityEngine;

public class ThreePointModel : MonoBehaviour {

    public string playerName { get; set; }
    public int shootNormalCount { get; set; }
    public int shootColorCount { set; get; }
    public float hitRatio { get; set; }
    public int curScore { get; set; }
    public int highScore { get; set; }
}
