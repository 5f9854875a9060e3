// Stand-in for the game's ad service: no ad is loaded or shown; each call prints one line.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static void ShowAdmobInterstitialMethod()
    {
        Debug.Log("AdsManager: ShowAdmobInterstitialMethod (no ad shown)");
    }

    public static void InitializeAdmobInterstitialMethod()
    {
        Debug.Log("AdsManager: InitializeAdmobInterstitialMethod (no ad loaded)");
    }
}
