// NGUI のトゥイーンの代わり (スタンドイン)。値を duration 秒かけて 0 から 1 へ (逆再生は 1 から 0 へ) 動かす。
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    //0 から 1 までの進み具合
    public float value;

    private float direction;

    public void PlayForward()
    {
        direction = 1f;
        Debug.Log(name + " PlayForward");
    }

    public void PlayReverse()
    {
        direction = -1f;
        Debug.Log(name + " PlayReverse");
    }

    void Update()
    {
        value = Mathf.Clamp(value + direction * Time.deltaTime / duration, 0f, 1f);
    }
}

public class TweenAlpha : UITweener { }

public class TweenPosition : UITweener { }
