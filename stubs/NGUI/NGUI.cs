// Stand-in for the NGUI user-interface kit: the widgets, the button message and the two tweens that
// the game's scripts use. Not NGUI: nothing is drawn; the host's "show" prints the labels and sprites.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
    public Color defaultColor = Color.white;
}

/// <summary>A tap (the OnClick message) calls target.SendMessage(functionName, this button), only while enabled.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (enabled) target.SendMessage(functionName, gameObject);
    }
}

/// <summary>Takes a value from where it is to a target over a duration, while its object is active.</summary>
public abstract class UITweener : MonoBehaviour
{
    Vector3 from, to;
    float startTime, duration;

    protected abstract Vector3 Value { get; set; }

    protected static T Begin<T>(GameObject go, float duration, Vector3 to) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.from = tween.Value;
        tween.to = to;
        tween.startTime = Time.time;
        tween.duration = duration;
        tween.enabled = true;
        if (duration <= 0) tween.Update();
        return tween;
    }

    void Update()
    {
        float t = duration <= 0 ? 1 : (Time.time - startTime) / duration;
        Value = t >= 1 ? to : Vector3.Lerp(from, to, t);
        if (t >= 1) enabled = false;
    }
}

public class TweenScale : UITweener
{
    protected override Vector3 Value { get => transform.localScale; set => transform.localScale = value; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) => Begin<TweenScale>(go, duration, scale);
}

public class TweenPosition : UITweener
{
    protected override Vector3 Value { get => transform.localPosition; set => transform.localPosition = value; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) => Begin<TweenPosition>(go, duration, pos);
}
