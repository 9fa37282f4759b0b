// 広告と相互宣伝のサービスの代わり (スタンドイン)。広告は出さず、呼ばれたことを記録する。
using UnityEngine;

namespace AdExtension
{
    public static class Singleton<T> where T : MonoBehaviour
    {
        //シーンにあるもの、なければ null
        public static T Instance => MonoBehaviour.FindObjectOfType<T>();
    }
}

public class AdInterstitial : MonoBehaviour
{
    public static bool IsExclusion;

    public void Init() => Debug.Log("AdInterstitial Init");

    public void StageSelectAdShow() => Debug.Log("AdInterstitial StageSelectAdShow");
}

public static class AdUtility
{
    public static bool IsAd => true;
}

public class AdEscapeBanner : MonoBehaviour { }

/// <summary>
/// パッケージのパネル
/// </summary>
public class ActPackage_ : MonoBehaviour
{
    [SerializeField]
    private bool isdisplay;

    public bool EnableDisplay() => isdisplay;

    public void LoadUniWebView() => gameObject.SetActive(true);

    public void Close() => gameObject.SetActive(false);
}
