/*
 * Runs the opening scene as a short script driven by the back button. Start shows the first text
 * block and plays ambient music. The first back press moves to Screen_01 and shows more text after
 * 1.5 seconds, and the second press moves to the Stage01 scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// オープニングシーンのゲームマネージャー
/// </summary>
public class OpeningManager : GameManager
{
	/// <summary>
	/// Set to 1 in Start after the base setup; values past 2 leave BackBtnAction with nothing to
	/// do.
	/// </summary>
	private int opcnt;//オープ二ング用のカウント

	/// <summary>
	/// スタート
	/// </summary>
	protected override IEnumerator Start()
	{
		yield return StartCoroutine(base.Start());

		ui.tool.top  .obj.SetActive(false);
		ui.tool.action.obj.SetActive(true);
		ui.tool.move.obj.SetActive(false);

		yield return new WaitForSeconds(0.01f);

		opcnt++;
		UpscreenShow("Up_Text", "upscreen");
		TextShow("オープニングセリフ", 0, true);

		AudioController.PlayMusic("bgm_insects");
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

		if (opcnt == 1)
		{
			opcnt++;
			LocationMove("Screen_01");
			// The move tool is hidden at each step, while Start leaves the action tool active.
			ui.tool.move.obj.SetActive(false);

			StartCoroutine(IEventStop());
		}
		else if (opcnt == 2)
		{
			opcnt++;
			ui.tool.move.obj.SetActive(false);
			StartCoroutine(SceneMove("Stage01"));
		}
	}

	private IEnumerator IEventStop()
	{
		yield return new WaitForSeconds(1.5f);

		UpscreenShow("Up_Text", "upscreen");
		TextShow("オープニングセリフ", 5, true);
	}
}
