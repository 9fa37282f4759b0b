/*
 * Runs a two-step ending message sequence gated by a tap button. Each tap hides the button and
 * reverses a frame, and IFrameChange then either shows frame 1 and re-enables the button, or loads
 * Title. The edcnt counter is shared by OnTapBtn and IFrameChange and selects the step.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ノーマルエンディング終了後のエンディング演出処理
/// </summary>
public class NormalEnd : MonoBehaviour {

    //タップ待ちのボタン
    public GameObject btn;

    //ノーマルエンディング終了後の演出処理
    public TweenAlpha fade;
    /// <summary>
    /// Needs two entries: frame 0 is shown at start and frame 1 after the first tap.
    /// </summary>
    public List<TweenAlpha> frames = new List<TweenAlpha>();

    //演出カウント管理
    private int edcnt = 0;

	void Start ()
    {
        //エンディングのフェードイン開始
        fade.PlayForward();

        StartCoroutine(IFadeAfterEvent());
    }

    private IEnumerator IFadeAfterEvent()
    {
        //エンディング終了後のメッセージが入ったフレームの演出処理
        yield return new WaitForSeconds(3.2f);

        frames[0].PlayForward();

        yield return new WaitForSeconds(2f);

        btn.SetActive(true);
    }

    //ボタンのアクション
    public void OnTapBtn()
    {
        // edcnt is raised only in IFrameChange after frame 1 appears, so 0 means the first tap and
        // 1 the second; later values fall through to default.
        switch(edcnt)
        {
            case 0:

                btn.SetActive(false);

                frames[0].PlayReverse();

                StartCoroutine(IFrameChange());
                break;

            case 1:

                btn.SetActive(false);

                frames[1].PlayReverse();

                fade.PlayReverse();

                StartCoroutine(IFrameChange());
                break;

            default:
                break;
        }
    }

    //演出のシーン切替処理
    private IEnumerator IFrameChange()
    {
        yield return new WaitForSeconds(2f);

        // This reads the same edcnt the tap saw. Case 0 shows frame 1 and then advances the
        // counter, while case 1 waits out the reverse fades and loads Title.
        switch (edcnt)
        {
            case 0:

                frames[1].PlayForward();

                yield return new WaitForSeconds(2f);

                edcnt++;

                btn.SetActive(true);
                break;

            case 1:

                yield return new WaitForSeconds(2f);

                //シーンを遷移
                SceneManager.LoadScene("Title");
                break;

            default:
                break;
        }
    }
}
