using UnityEngine;

/// <summary>
/// Full-screen fade on the object tagged FaderObject: FadeOut darkens the screen and FadeIn clears
/// it, by the alpha of the Image on this object.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    [SerializeField]
    private float fadeTime = 0.5f;

    public void FadeOut()
    {
        LeanTween.alpha(GetComponent<RectTransform>(), 1f, fadeTime);
    }

    public void FadeIn()
    {
        LeanTween.alpha(GetComponent<RectTransform>(), 0f, fadeTime);
    }
}
