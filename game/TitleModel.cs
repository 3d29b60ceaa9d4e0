/*
 * Title entry read from TitleConfig: two names and a cup count.
 */
using UnityEngine;

public class TitleModel {
    public string title { get; set; }
    public string title_en { get; set; }
    public int cup { get; set; }
}
