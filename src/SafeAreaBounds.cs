/*
 * Clamps the attached RectTransform's anchors into the device safe area once, on Awake, by
 * converting the safe-area rectangle from pixels into 0 to 1 anchor space.
 */
using UnityEngine;

/// <summary>
/// UGUI向けのセーフエリア対応用スクリプト
/// 指定したUIオブジェクトをセーフエリアへ配置する
/// </summary>
public class SafeAreaBounds : MonoBehaviour
{
	//ターゲットとなるUGUI
	private RectTransform target;

	void Awake()
    {
		target = GetComponent<RectTransform>();
		ApplySafeArea();
	}

	void ApplySafeArea()
	{
		var rect = Screen.safeArea;
		var anchorMin = rect.position;
		var anchorMax = rect.position + rect.size;

		// Example: on a 1000-pixel-wide screen with a safe area from x 50 to 950, the range
		// becomes 0.05 to 0.95, and an anchorMin.x of 0 is clamped to 0.05.
		anchorMin.x /= Screen.width;
		anchorMin.y /= Screen.height;
		anchorMax.x /= Screen.width;
		anchorMax.y /= Screen.height;

		target.anchorMin = new Vector2
		(
			Mathf.Clamp(target.anchorMin.x, anchorMin.x, anchorMax.x),
			Mathf.Clamp(target.anchorMin.y, anchorMin.y, anchorMax.y)
		);
		target.anchorMax = new Vector2
		(
			Mathf.Clamp(target.anchorMax.x, anchorMin.x, anchorMax.x),
			Mathf.Clamp(target.anchorMax.y, anchorMin.y, anchorMax.y)
		);
	}
}
