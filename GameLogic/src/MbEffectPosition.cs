/*
 * Maps byte position numbers to child paths, and a repeated number replaces its path. GetPosition
 * returns null for unknown or empty entries, so callers choose the fallback.
 */
using UnityEngine;
using System.Collections.Generic;

// 特效挂点: 位置编号 -> 子节点路径 (路径为空或找不到时挂在自身)
public class MbEffectPosition : MonoBehaviour
{
	private Dictionary<byte, string> m_dicPositions = new Dictionary<byte, string>();

	public void AddPosition(byte position, string path)
	{
		m_dicPositions[position] = path;
	}

	public Transform GetPosition(byte position)
	{
		string path;
		if (!m_dicPositions.TryGetValue(position, out path) || string.IsNullOrEmpty(path))
			return null;

		return transform.Find(path);
	}
}
