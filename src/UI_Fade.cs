/*
 * Fades a full-screen Image between black and clear by changing its alpha. FadeIn and FadeOut
 * return coroutines for a MonoBehaviour to run, and Init clears the image at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画面全体の黒画像によるフェード
/// </summary>
[System.Serializable]
public class UI_Fade
{
    //フェード用の黒画像
    public Image i_fade;

    public void Init()
    {
        i_fade.color = Color.clear;
    }

    /// <summary>
    /// 黒から透明へ
    /// </summary>
    public IEnumerator FadeIn(float time)
    {
        return IFade(1f, 0f, time);
    }

    /// <summary>
    /// 透明から黒へ
    /// </summary>
    public IEnumerator FadeOut(float time)
    {
        return IFade(0f, 1f, time);
    }

    private IEnumerator IFade(float from, float to, float time)
    {
        // Alpha moves in a straight line with elapsed time, and the final set lands exactly on the
        // end value, so a zero time jumps straight there.
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            i_fade.color = new Color(0f, 0f, 0f, from + (to - from) * t / time);
            yield return null;
        }
        i_fade.color = new Color(0f, 0f, 0f, to);
    }
}
