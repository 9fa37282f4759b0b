/*
 * Plays a timed ending sequence. After start, a coroutine plays message tweens one after another
 * and then shows a button. Tapping the button reverses the fade, plays the back tween and loads
 * Stage11 three seconds later.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ハーフエンディング演出用スクリプト
/// </summary>
public class HalfEnd : MonoBehaviour {

    public TweenAlpha fade;
    /// <summary>
    /// Needs at least four entries, because the sequence plays indices 0 to 3 in order.
    /// </summary>
    public List<TweenAlpha> texts = new List<TweenAlpha>();

    public GameObject btn;
    public TweenPosition back;

	void Start ()
    {
        StartCoroutine(IFadeAfterEvent());
	}

    private IEnumerator IFadeAfterEvent()
    {
        yield return new WaitForSeconds(2f);

        texts[0].PlayForward();

        yield return new WaitForSeconds(2f);

        fade.PlayForward();

        // Text 0 reverses at the same moment the fade starts, so the first message leaves as the
        // screen changes.
        texts[0].PlayReverse();

        yield return new WaitForSeconds(3.2f);

        texts[1].PlayForward();

        yield return new WaitForSeconds(2f);

        texts[2].PlayForward();

        yield return new WaitForSeconds(2f);

        texts[3].PlayForward();

        yield return new WaitForSeconds(2f);

        btn.SetActive(true);
    }

    public void OnTapBtn()
    {
        btn.SetActive(false);

        fade.PlayReverse();
        back.PlayForward();

        StartCoroutine(IFrameChange());
    }

    private IEnumerator IFrameChange()
    {
        yield return new WaitForSeconds(3f);

        SceneManager.LoadScene("Stage11");
    }
}
