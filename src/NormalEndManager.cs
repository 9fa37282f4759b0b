/*
 * Runs the normal-ending scene as a chain of steps advanced by the back button. necnt records how
 * far the story has gone, and each BackBtnAction call shows the next text, fades characters, or
 * blacks out the screen and starts IBlackAfter. During a black-out, OnBlackBackBtn steps bbbtn
 * through the captions by calling IBlackAfter with 1, 2 and 3. On its fourth counted press it
 * fades to the result screen through IResult. Start waits for base.Start to finish before using
 * ui.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ノーマルのエンディングのゲームマネージャー
/// </summary>
public class NormalEndManager : GameManager
{
	//少女を消す
	public GameObject boynObj01;
	public GameObject girlnobj01;
	public GameObject boynobj02;
	public GameObject girlnobj02;
	public GameObject neobj;

	public TweenAlpha black;
	public TweenAlpha moya;
	public TweenAlpha label01;
	public TweenAlpha label02;
	public TweenAlpha label03;
	public TweenAlpha label04;
	public TweenAlpha label05;
	public GameObject blackbackbtn;

	public GameObject result;

	/// <summary>
	/// Story step counter. Start sets it to 1 and BackBtnAction raises it up to 6, where no branch
	/// matches and further presses do nothing here.
	/// </summary>
	private int necnt;
	/// <summary>
	/// Counts taps on blackbackbtn, and its value goes straight to IBlackAfter. Taps 1 to 3 pick
	/// those caption steps, and tap 4 ends the scene through IResult.
	/// </summary>
	private int bbbtn;

	//line
	private string line_url;

	/// <summary>
	/// スタート
	/// </summary>
	protected override IEnumerator Start()
	{
		// Waits for the base coroutine to run to completion before touching ui and the text
		// helpers.
		yield return StartCoroutine(base.Start());

		line_url = "https://friends.example/line";

		ui.tool.top.obj.SetActive(false);
		ui.tool.action.obj.SetActive(true);
		ui.tool.move.obj.SetActive(false);

		yield return new WaitForSeconds(0.01f);

		necnt++;
		UpscreenShow("Up_Text", "upscreen");
		TextShow("ノーマルエンドセリフ", 0, true);

		//BGM再生
		AudioController.PlayMusic("end");
	}

	/// <summary>
	/// ゲームループ
	/// </summary>
	protected override void StageUpdate() { }

	/// <summary>
	/// 3Dもしくは2Dのギミックのクリック時にIDから処理を発生させる
	/// </summary>
	/// <param name="obj3d">Object_3DギミックID</param>
	/// <param name="obj2d">Object_2DギミックID</param>
	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
	{
		base.Gimmic(obj3d, obj2d);

		string id3d = string.Empty;
		string id2d = string.Empty;
		if (obj3d != null) id3d = obj3d.name;
		if (obj2d != null) id2d = obj2d.name;
	}

	/// <summary>
	/// スワイプ場面移動時に呼び出す処理
	/// </summary>
	/// <param name="screen_num">場面の番号</param>
	public override void LocationEvent(int screen_num)
	{
		base.LocationEvent(screen_num);
	}

	/// <summary>
	/// クリックボタンのアクション
	/// </summary>
	public override void TapBtnAction(string text_gimmic = "")
	{
		base.TapBtnAction(text_gimmic);
	}

	/// <summary>
	/// 戻るボタンを押した時に呼び出す処理
	/// </summary>
	public override void BackBtnAction()
	{
		base.BackBtnAction();

		if (necnt == 1)
		{
			necnt++;

			ui.tool.move.obj.SetActive(false);

			UpscreenShow("Up_Text", "upscreen");
			TextShow("ノーマルエンドセリフ", 8, true);

			boynObj01.GetComponent<TweenAlpha>().PlayForward();
			girlnobj01.GetComponent<TweenAlpha>().PlayForward();

			boynobj02.SetActive(true);
			girlnobj02.SetActive(true);
		}
		else if (necnt == 2)
		{
			necnt++;
			ui.tool.move.obj.SetActive(false);

			boynobj02.GetComponent<TweenAlpha>().PlayReverse();

			StartCoroutine(IGirlTalkEvent());
		}
		else if (necnt == 3)
		{
			necnt++;
			ui.tool.move.obj.SetActive(false);

			black.PlayForward();

			// Starts the caption chain at index 0; the next captions are driven by OnBlackBackBtn,
			// not by this method.
			StartCoroutine(IBlackAfter(0));
		}
		else if (necnt == 4)
		{
			necnt++;
			ui.tool.move.obj.SetActive(false);

			UpscreenShow("Up_Text", "upscreen");
			TextShow("ノーマルエンドセリフ", 23, true);
			moya.PlayForward();
		}
		else if (necnt == 5)
        {
			necnt++;
			ui.tool.move.obj.SetActive(false);

			black.PlayForward();

			// Index 4 shows the last two captions and then the button. By then bbbtn is 3, so the
			// following tap makes it 4 and ends the scene.
			StartCoroutine(IBlackAfter(4));
		}
	}

	private IEnumerator IGirlTalkEvent()
	{
		yield return new WaitForSeconds(1.5f);

		UpscreenShow("Up_Text", "upscreen");
		TextShow("ノーマルエンドセリフ", 13, true);
	}

	private IEnumerator IBlackAfter(int num)
	{
		if (num == 0)
		{
			yield return new WaitForSeconds(2.2f);

			girlnobj02.SetActive(false);

			label01.PlayForward();
		}
		else if (num == 1)
		{
			label01.PlayReverse();

			yield return new WaitForSeconds(1f);

			label02.PlayForward();
		}
		else if (num == 2)
		{
			label02.PlayReverse();

			yield return new WaitForSeconds(1f);

			label03.PlayForward();
		}
		else if (num == 3)
		{
			label03.PlayReverse();

			yield return new WaitForSeconds(1.5f);

			//黒フェード
			black.PlayReverse();

			AudioController.StopMusic(1.5f);
		}
		else if (num == 4)
		{
			yield return new WaitForSeconds(3.2f);

			label04.PlayForward();

			yield return new WaitForSeconds(1.5f);

			label05.PlayForward();

			yield return new WaitForSeconds(1f);
		}

		// Every index except 3 ends by showing blackbackbtn after 1.2 seconds, so the player
		// advances captions by tapping. Index 3 instead lifts the black-out, restarts music and
		// shows text, handing control back to BackBtnAction.
		if (num != 3)
		{
			yield return new WaitForSeconds(1.2f);

			blackbackbtn.SetActive(true);
		}
		else
		{
			yield return new WaitForSeconds(2f);

			AudioController.PlayMusic("bgm");
			AudioController.Play("bgm_insects");

			UpscreenShow("Up_Text", "upscreen");
			TextShow("ノーマルエンドセリフ", 16, true);
		}
	}

	public void OnBlackBackBtn()
	{
		AudioController.Play("up");
		bbbtn++;

		blackbackbtn.SetActive(false);

		if (bbbtn != 4)
		{
			StartCoroutine(IBlackAfter(bbbtn));
		}
		else
		{
			label04.PlayReverse();
			label05.duration = 1.0f;
			label05.PlayReverse();

			StartCoroutine(IResult());
		}
	}

	/// <summary>
	/// Covers the screen with ui.fade and swaps the black tween object for result and neobj while
	/// the screen is covered. It then fades back in over three seconds.
	/// </summary>
	private IEnumerator IResult()
	{
		//黒フェードイン
		yield return StartCoroutine(ui.fade.FadeOut(2.0f));

		//黒フェード削除
		black.gameObject.SetActive(false);

		result.SetActive(true);
		neobj.SetActive(true);

		//フェードアウト
		yield return StartCoroutine(ui.fade.FadeIn(3.0f));
	}

	/// <summary>
	/// Opens the address stored in line_url during Start.
	/// </summary>
	public void OnLineFriends()
    {
		Application.OpenURL(line_url);
    }
}
