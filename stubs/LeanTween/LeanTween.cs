// Stand-in for the LeanTween asset: alpha, moveX, moveY, moveLocalZ and scale tweens with the
// LTDescr options that the scripts set, driven by the frame loop in scaled time. Each tween ends
// exactly on its target value.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only four easing types exist here, while LeanTween's own LeanTweenType has many more, such as
/// easeInQuad and easeOutBounce.
/// </summary>
public enum LeanTweenType
{
    linear,
    easeOutExpo,
    easeOutQuad,
    easeInSine
}

public class LeanTween
{
    /// <summary>
    /// The alpha of the Image on that object.
    /// </summary>
    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        Image image = rectTransform.GetComponent<Image>();
        return new LTDescr(rectTransform.gameObject, time,
            () => new Vector3(image.color.a, 0f, 0f), new Vector3(to, 0f, 0f),
            value => image.color = new Color(image.color.r, image.color.g, image.color.b, value.x));
    }

    public static LTDescr moveX(RectTransform rectTransform, float to, float time)
    {
        return new LTDescr(rectTransform.gameObject, time,
            () => new Vector3(rectTransform.anchoredPosition.x, 0f, 0f), new Vector3(to, 0f, 0f),
            value => rectTransform.anchoredPosition = new Vector2(value.x, rectTransform.anchoredPosition.y));
    }

    public static LTDescr moveY(RectTransform rectTransform, float to, float time)
    {
        return new LTDescr(rectTransform.gameObject, time,
            () => new Vector3(rectTransform.anchoredPosition.y, 0f, 0f), new Vector3(to, 0f, 0f),
            value => rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, value.x));
    }

    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time)
    {
        Transform transform = gameObject.transform;
        return new LTDescr(gameObject, time,
            () => new Vector3(transform.localPosition.z, 0f, 0f), new Vector3(to, 0f, 0f),
            value => transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, value.x));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform transform = gameObject.transform;
        return new LTDescr(gameObject, time, () => transform.localScale, to, value => transform.localScale = value);
    }
}

/// <summary>
/// One running tween. Its start value is read when its delay is over, unless setFrom gave one.
/// </summary>
public class LTDescr
{
    private readonly GameObject target;
    private readonly Func<Vector3> read;
    private readonly Vector3 to;
    private readonly Action<Vector3> apply;
    private float time;
    private float delay;
    private float speed;
    private float elapsed;
    private bool begun;
    private bool hasFrom;
    private Vector3 from;
    private LeanTweenType ease = LeanTweenType.linear;
    private Action onComplete;

    internal LTDescr(GameObject target, float time, Func<Vector3> read, Vector3 to, Action<Vector3> apply)
    {
        this.target = target;
        this.time = time;
        this.read = read;
        this.to = to;
        this.apply = apply;
        Host.tweens.Add(Step);
    }

    public LTDescr setFrom(float value)
    {
        from = new Vector3(value, 0f, 0f);
        hasFrom = true;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    /// <summary>
    /// Units per second: the time becomes the distance divided by the speed.
    /// </summary>
    public LTDescr setSpeed(float speed)
    {
        this.speed = speed;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    private bool Step(float deltaTime)
    {
        if (!target)
        {
            return false;
        }
        elapsed += deltaTime;
        if (elapsed < delay)
        {
            return true;
        }
        if (!begun)
        {
            begun = true;
            if (!hasFrom)
            {
                from = read();
            }
            if (speed > 0f)
            {
                time = (to - from).magnitude / speed;
            }
            elapsed = delay;
        }
        float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
        if (t >= 1f)
        {
            apply(to);
            if (onComplete != null)
            {
                onComplete();
            }
            return false;
        }
        apply(Vector3.Lerp(from, to, Eased(t)));
        return true;
    }

    private float Eased(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutExpo:
                return 1f - (float)Math.Pow(2.0, -10.0 * t);
            case LeanTweenType.easeOutQuad:
                return 1f - (1f - t) * (1f - t);
            case LeanTweenType.easeInSine:
                return 1f - (float)Math.Cos(t * Math.PI / 2.0);
            default:
                return t;
        }
    }
}
