/*
 * Runs the title screen. Start unlocks extra options when ClearStage8 is saved, initialises ads,
 * asks actpackage whether to display, fades in, then either opens the web view or plays the title
 * and button tweens. The block object covers input until the title is ready and again during a
 * scene change. Each scene button goes through SceneMove, which also saves the first-launch key
 * checked in Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// タイトル
/// </summary>
public class TitleManager : MonoBehaviour {

    public UI_Fade fade;

    public ActPackage_ actpackage;

    //広告
    public AdEscapeBanner escape;
    public GameObject privacy;

    //表示ができるまでタップさせないようにする
    public GameObject block;
    public TweenAlpha titles;
    public TweenAlpha btns;

    public GameObject continuebtn;

    public GameObject back2;
    public GameObject omikuji;

    /// <summary>
    /// Holds the result of actpackage.EnableDisplay. The web view opens only when this is true and
    /// the first-launch key has already been saved, which SceneMove does.
    /// </summary>
    private bool ispackage;

    void Awake()
    {
        fade.Init();

        fade.i_fade.color = Color.black;
    }

    private IEnumerator Start()
    {
        if (PlayerPrefs.HasKey("ClearStage8"))
        {
            back2.SetActive(true);
            omikuji.SetActive(true);
        }

        privacy.SetActive(true);

        yield return null;

        if (AdExtension.Singleton<AdInterstitial>.Instance != null)
        {
            AdExtension.Singleton<AdInterstitial>.Instance.Init();
        }

        //パッケージを表示する・またはユニウェブビューで読み込む
        ispackage = actpackage.EnableDisplay();

        yield return StartCoroutine(fade.FadeIn(3f));

        if (ispackage && PlayerPrefs.HasKey("初回起動"))
        {
            block.SetActive(true);
            actpackage.LoadUniWebView();
        }
        else
        {
            titles.PlayForward();
            AudioController.Play("title_koto");

            yield return new WaitForSeconds(1.2f);

            btns.PlayForward();

            block.SetActive(false);
        }
    }

    public void OnStartBtn()
    {
        StartCoroutine(SceneMove("Stage01"));
        AudioController.Play("drum1");
    }

    public void OnSelectBtn()
    {
        AudioController.Play("drum1");
        StartCoroutine(SceneMove("Select"));
    }

    public void OnOmikujiBtn()
    {
        AudioController.Play("drum1");
        StartCoroutine(SceneMove("Omikuji"));
    }

    public void OnActPackageClose()
    {
        AudioController.Play("cancel");
        actpackage.Close();
        StartCoroutine(IActClose());
    }

    /// <summary>
    /// Repeats the non-web-view branch of Start after the package closes. It waits one second first
    /// and keeps block up for 1.2 seconds after the button tween starts.
    /// </summary>
    private IEnumerator IActClose()
    {
        yield return new WaitForSeconds(1f);

        titles.PlayForward();
        AudioController.Play("title_koto");

        yield return new WaitForSeconds(1.2f);

        btns.PlayForward();

        yield return new WaitForSeconds(1.2f);

        block.SetActive(false);
    }

    public IEnumerator SceneMove(string scene_name)
    {
        block.SetActive(true);

        // Saved on each scene change, before the fade, so Start sees the key on the next launch.
        PlayerPrefs.SetString("初回起動", "起動");

        yield return StartCoroutine(fade.FadeOut(0.5f));

        AudioController.StopMusic(2f);

        // Any name containing Stage, Stage01 included, loads directly. The switch covers the other
        // scene names, and an unknown name loads nothing.
        if (scene_name.Contains("Stage"))
        {
            SceneManager.LoadScene(scene_name);
        }
        else
        {
            switch (scene_name)
            {
                case "Title":
                    SceneManager.LoadScene("Title");
                    break;

                case "Select":
                    SceneManager.LoadScene("Select");
                    break;

                case "Openning":
                    SceneManager.LoadScene("Openning");
                    break;

                case "Stage01":
                    SceneManager.LoadScene("Stage01");
                    break;

                case "Omikuji":
                    SceneManager.LoadScene("Omikuji");
                    break;
            }
        }
    }

    public void OnPrivacy()
    {
        if (AdUtility.IsAd)
        {
            AdInterstitial.IsExclusion = true;
        }

        Application.OpenURL(Constans.PolicyURL);
    }
}
