/*
 * Forwards collision and trigger callbacks to inspector-set UnityEvents, but only for contacts
 * whose object name matches a target's name. Enter, stay and exit each have one event shared by
 * the collision and trigger versions. object_name holds the matched name so listeners can read it
 * during the Invoke.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// OnCollision・OnTriggerのコンポーネントを操作する処理
/// </summary>
public class UnityPhysicsTrigger : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> target;

	[SerializeField]
	private UnityEvent Enter_Event;

	[SerializeField]
	private UnityEvent Stay_Event;

	[SerializeField]
	private UnityEvent Exit_Event;

	/// <summary>
	/// 衝突したオブジェクトの名前を返す
	/// 汎用性のために変数へ格納して引数へ渡すのは禁止
	/// </summary>
	public string object_name { get; private set; }

	private void OnCollisionEnter(Collision obj)
	{
		// Matching is by name, not by reference, so any object sharing a target's name fires too.
		// If several targets share that name, the event is invoked once per match.
		for (int i = 0; i < target.Count; i++)
		{
			if (obj.transform.name == target[i].transform.name)
			{
				object_name = obj.transform.name;
				Enter_Event.Invoke();
			}
		}
	}

	private void OnCollisionStay(Collision obj)
	{
		for (int i = 0; i < target.Count; i++)
		{
			if (obj.transform.name == target[i].transform.name)
			{
				object_name = obj.transform.name;
				Stay_Event.Invoke();
			}
		}
	}

	private void OnCollisionExit(Collision obj)
	{
		for (int i = 0; i < target.Count; i++)
		{
			if (obj.transform.name == target[i].transform.name)
			{
				object_name = obj.transform.name;
				Exit_Event.Invoke();
			}
		}
	}

	private void OnTriggerEnter(Collider obj)
	{
		for (int i = 0; i < target.Count; i++)
		{
			if (obj.transform.name == target[i].transform.name)
			{
				object_name = obj.transform.name;
				Enter_Event.Invoke();
			}
		}
	}

	private void OnTriggerStay(Collider obj)
	{
		for (int i = 0; i < target.Count; i++)
		{
			if (obj.transform.name == target[i].transform.name)
			{
				object_name = obj.transform.name;
				Stay_Event.Invoke();
			}
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		for (int i = 0; i < target.Count; i++)
		{
			if (obj.transform.name == target[i].transform.name)
			{
				object_name = obj.transform.name;
				Exit_Event.Invoke();
			}
		}
	}
}
