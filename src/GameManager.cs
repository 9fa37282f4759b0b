/*
 * Base class shared by the stage scripts: Start fades in from black and Update hands each frame to
 * the overridable StageUpdate. Dialogue runs through TextShow, which loads a sheet from Resources
 * and shows one row, and TapBtnAction, which advances row by row. rows, row and is_event carry
 * that state between the two calls, and a null rows means no block is open. SceneMove fades out,
 * stops music and then loads the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// ステージ共通のゲームマネージャー
/// </summary>
public class GameManager : MonoBehaviour
{
	[System.Serializable]
	public class ToolPanel
	{
		public GameObject obj;
	}

	[System.Serializable]
	public class Tool
	{
		public ToolPanel top;
		//タップボタンのパネル
		public ToolPanel action;
		//戻るボタンのパネル
		public ToolPanel move;
	}

	[System.Serializable]
	public class GameUI
	{
		public Tool tool;
		public UI_Fade fade;
		//テキストウィンドウ
		public Text text;
		//上画面のオブジェクト
		public GameObject[] upscreens;
	}

	public GameUI ui;

	//場面のオブジェクト
	public GameObject[] screens;

	//表示中のセリフのブロック
	private string[] rows;
	private int row;
	private bool is_event;

	/// <summary>
	/// スタート: 黒からフェードイン
	/// </summary>
	protected virtual IEnumerator Start()
	{
		yield return StartCoroutine(ui.fade.FadeIn(1f));
	}

	void Update()
	{
		StageUpdate();
	}

	/// <summary>
	/// ゲームループ
	/// </summary>
	protected virtual void StageUpdate() { }

	/// <summary>
	/// 3Dもしくは2Dのギミックのクリック時の処理
	/// </summary>
	protected virtual void Gimmic(Transform obj3d = null, Transform obj2d = null) { }

	/// <summary>
	/// スワイプ場面移動時に呼び出す処理
	/// </summary>
	public virtual void LocationEvent(int screen_num) { }

	/// <summary>
	/// 上画面のオブジェクトを表示しアニメーションを再生する
	/// </summary>
	public void UpscreenShow(string obj_name, string anim_name)
	{
		foreach (var obj in ui.upscreens)
		{
			if (obj.name == obj_name)
			{
				obj.SetActive(true);
				obj.GetComponent<Animator>().Play(anim_name);
			}
		}
	}

	/// <summary>
	/// セリフのシートの num 行目を表示する
	/// </summary>
	/// <param name="isevent">ブロックの後に戻るボタンを出す</param>
	public void TextShow(string sheet, int num, bool isevent)
	{
		// Resources.Load gives null for a missing sheet, so .text then throws, and a num past the
		// last row throws too.
		rows = Resources.Load<TextAsset>(sheet).text.Split('\n');
		row = num;
		is_event = isevent;
		ui.text.text = rows[row];
	}

	/// <summary>
	/// クリックボタンのアクション: 次の行へ、空行でブロックの終わり
	/// </summary>
	public virtual void TapBtnAction(string text_gimmic = "")
	{
		if (rows == null) return;

		row++;
		// Example: TextShow(sheet, 5, false) shows row 5, one tap shows row 6, and the next tap
		// closes the block if row 7 is blank or missing.
		if (row < rows.Length && rows[row] != "")
		{
			ui.text.text = rows[row];
			return;
		}

		rows = null;
		ui.text.gameObject.SetActive(false);

		// Only a block opened with isevent true shows the move panel when it ends.
		if (is_event)
		{
			ui.tool.move.obj.SetActive(true);
		}
	}

	/// <summary>
	/// 戻るボタンを押した時に呼び出す処理
	/// </summary>
	public virtual void BackBtnAction() { }

	/// <summary>
	/// その名前の場面を表示し、ほかを隠す
	/// </summary>
	public void LocationMove(string screen_name)
	{
		foreach (var screen in screens)
		{
			// Every screen with a different name is hidden, so an unknown name hides them all.
			screen.SetActive(screen.name == screen_name);
		}
	}

	/// <summary>
	/// 遷移先のシーンへ移行
	/// </summary>
	public IEnumerator SceneMove(string scene_name)
	{
		// Music stops and the scene loads only after the whole fade has finished.
		yield return StartCoroutine(ui.fade.FadeOut(0.5f));

		AudioController.StopMusic(2f);

		SceneManager.LoadScene(scene_name);
	}
}
