/*
 * Unity component holding five normal-random indexes, a color-random index and a score, all as
 * plain properties with no logic.
 */
using UnityEngine;

public class AIModel : MonoBehaviour {

    public int index1NormalRandom { get; set; }
    public int index2NormalRandom { get; set; }
    public int index3NormalRandom { get; set; }
    public int index4NormalRandom { get; set; }
    public int index5NormalRandom { get; set; }
    public int indexColorRandom { get; set; }

    public int score { get; set; }
}
