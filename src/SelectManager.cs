/*
 * Builds the stage-select screen from saved progress and moves to the chosen scene. Init reads
 * ClearStageN keys from PlayerPrefs to unlock stage buttons and show clear marks. Start also
 * requests an interstitial ad when one exists and starts music. Button handlers pass a scene name
 * to SceneMove, which fades out and loads it. btn_limiter is set on the first accepted press and
 * never cleared here, so only one transition starts per scene load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectManager : MonoBehaviour {

    public UI_Fade fade;

    /// <summary>
    /// Indexed 0 to 7; clears[i] is shown when ClearStage(i+1) is saved.
    /// </summary>
    public GameObject[] clears;

    /// <summary>
    /// stages and stagecols share indices. Index 0 is always unlocked and index i opens when
    /// ClearStage i is saved, so clearing stage 1 unlocks the second button.
    /// </summary>
    public GameObject[] stages;
    public Collider2D[] stagecols;

    private bool btn_limiter = false;

    void Awake()
    {
        fade.Init();

        fade.i_fade.color = Color.black;
    }

    // Use this for initialization
    void Start()
    {
        Init();

        //広告
        if (AdExtension.Singleton<AdInterstitial>.Instance != null)
        {
            AdExtension.Singleton<AdInterstitial>.Instance.StageSelectAdShow();
        }

        //フェードを読み込む
        fade.Init();

        //再生
        AudioController.PlayMusic("select_result");
    }

    /// <summary>
    /// クリアチェック
    /// 進捗に応じたステージ解放とステージ演出のアクションで初期化
    /// </summary>
    private void Init()
    {
        for (int i = 1; i < 8; i++)
        {
            string key = "ClearStage" + i.ToString();
            if (PlayerPrefs.HasKey(key))
            {
                stagecols[i].enabled = true;
                stages[i].SetActive(true);
            }
        }
        stages[0].SetActive(true);
        stagecols[0].enabled = true;

        for (int i = 0; i < 8; i++)
        {
            string key = "ClearStage" + (i + 1).ToString();
            if (PlayerPrefs.HasKey(key))
            {
                clears[i].SetActive(true);
            }
        }
    }

    

    /// <summary>
    /// ホーム画面に移動する
    /// </summary>
    public void OnHomeBtn()
    {
        if (!btn_limiter)
        {
            ButtonLimiter();
            StartCoroutine(SceneMove("Title"));
        }
    }

    /// <summary>
    /// ボタンから遷移先のシーン検索タッチに対しシーン名を取得し取得したシーンへ遷移
    /// </summary>
    /// <param name="obj">このオブジェクトが取得できるオブジェクト</param>
    public void OnStageBtn(GameObject obj)
    {
        if (!btn_limiter)
        {
            ButtonLimiter();
            // The button object's name is used as the scene name. Any name containing Stage is
            // loaded directly.
            StartCoroutine(SceneMove(obj.name));
        }
    }

    /// <summary>
    /// 遷移先のシーンへ移行
    /// </summary>
    /// <param name="scene_name">遷移先のシーンの名前</param>
    /// <returns></returns>
    public IEnumerator SceneMove(string scene_name)
    {
        AudioController.StopMusic(2f);

        //フェードを行い遷移先へ移行
        if (scene_name != "Title")
        {
            yield return StartCoroutine(fade.FadeOut(0.5f));

            AudioController.StopMusic(2f);
        }
        else
        {
            yield return StartCoroutine(fade.FadeOut(0.5f));

            AudioController.StopMusic(2f);
        }

        yield return new WaitForSeconds(2f);

        // Names that contain no Stage and are not Title reach the default case and load nothing.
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

                default:
                    break;
            }
        }
    }

    private void ButtonLimiter()
    {
        btn_limiter = true;
    }
}
