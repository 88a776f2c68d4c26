/*
 * Finds objects under a parent: by path ("a/b/c", relative to the parent) or by name at any depth.
 * A null parent means the whole scene. Each returns null when nothing is found.
 */
using UnityEngine;

public class CObjectHelper
{
	public static GameObject FindChildObjByPath(GameObject parent, string path)
	{
		if (string.IsNullOrEmpty(path))
			return null;

		if (parent == null)
			return GameObject.Find(path);

		Transform child = parent.transform.Find(path);
		return child != null ? child.gameObject : null;
	}

	public static GameObject FindChildObj(GameObject parent, string name)
	{
		if (string.IsNullOrEmpty(name))
			return null;

		if (parent == null)
			return GameObject.Find(name);

		Transform child = _findChild(parent.transform, name);
		return child != null ? child.gameObject : null;
	}

	public static T FindChildComponentByPath<T>(GameObject parent, string path) where T : Component
	{
		GameObject obj = FindChildObjByPath(parent, path);
		return obj != null ? obj.GetComponent<T>() : null;
	}

	public static T FindChildComponent<T>(GameObject parent, string name) where T : Component
	{
		GameObject obj = FindChildObj(parent, name);
		return obj != null ? obj.GetComponent<T>() : null;
	}

	// 深度优先按名字找子物体
	private static Transform _findChild(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
				return child;

			Transform found = _findChild(child, name);
			if (found != null)
				return found;
		}
		return null;
	}
}
