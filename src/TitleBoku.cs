/*
 * Plays a jump animation on the character when tapped and disables its collider, using isanima to
 * ignore taps until BokuAnimaEnd returns it to the wait state.
 */
using UnityEngine;

/// <summary>
/// 主人公
/// </summary>
public class TitleBoku : MonoBehaviour {

    public Animator boku;

    private bool isanima = false;

    public void OnBoku()
    {
        if(!isanima)
        {
            boku.GetComponent<Collider>().enabled = false;
            boku.Play("jump");
            isanima = true;
        }
    }

    //アニメーションの再生が終了した時のイベント
    public void BokuAnimaEnd()
    {
        boku.Play("wait");
        boku.GetComponent<Collider>().enabled = true;
        isanima = false;
    }
}
