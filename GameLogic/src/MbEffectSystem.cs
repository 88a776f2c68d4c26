/*
 * Spawns the prefab named by an effect's CEffectTable row under each given parent through
 * MbResourceManager. It mounts the prefab at a child position when the parent's MbEffectPosition
 * lists one. Effects that don't destroy themselves are recorded per parent and effect id, so
 * StopEffect can find and destroy them. Auto-destroyed effects are not recorded, and StopEffect
 * cannot reach them.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogic;
using BrivaNex.Utility;

// 特效系统: 按特效表 (CEffectTable) 在一组挂点上生成/停止粒子特效
// 挂点物体带 MbEffectPosition 且登记了与特效编号相同的位置时挂在该位置上, 否则挂在挂点本身
public class MbEffectSystem : MonoBehaviour
{
	private static MbEffectSystem m_instance = null;
	public static MbEffectSystem MInstance
	{
		get
		{
			if (m_instance == null)
			{
				// Created on first access when none exists; any instance's Awake also takes over
				// the static reference.
				m_instance = new GameObject("MbEffectSystem").AddComponent<MbEffectSystem>();
			}
			return m_instance;
		}
	}

	// 挂点 -> (特效编号 -> 正在播放的特效)
	private Dictionary<Transform, Dictionary<ushort, Transform>> m_dicPlaying = new Dictionary<Transform, Dictionary<ushort, Transform>>();

	void Awake()
	{
		m_instance = this;
	}

	// autoDestroy: 播完自动回收; 否则一直播放到 StopEffect
	public bool PlayEffect(List<Transform> parents, ushort effectID, bool autoDestroy = false)
	{
		if (parents == null || MbResourceManager.Instance == null)
			return false;

		CEffectTmpl tmpl = CEffectTable.Instance.GetTmpl(effectID);
		if (tmpl == null || string.IsNullOrEmpty(tmpl.File))
		{
			CDebugOut.LogError(string.Format("<MbEffectSystem.PlayEffect> Effect<{0}> not found", effectID));
			return false;
		}

		bool played = false;
		foreach (Transform parent in parents)
		{
			if (parent == null)
				continue;

			Transform effect = MbResourceManager.Instance.InstantiateParticle(tmpl.File, autoDestroy);
			if (effect == null)
				continue;

			effect.parent = _getMountPoint(parent, effectID);
			effect.localPosition = Vector3.zero;
			effect.localRotation = Quaternion.identity;
			played = true;

			if (!autoDestroy)
			{
				// An effect with the same id already on this parent is stopped before the new one
				// is stored, so each parent keeps at most one effect per id.
				StopEffect(new List<Transform>() { parent }, effectID);
				Dictionary<ushort, Transform> effects;
				if (!m_dicPlaying.TryGetValue(parent, out effects))
				{
					effects = new Dictionary<ushort, Transform>();
					m_dicPlaying.Add(parent, effects);
				}
				effects[effectID] = effect;
			}
		}
		return played;
	}

	public void StopEffect(List<Transform> parents, ushort effectID)
	{
		if (parents == null)
			return;

		foreach (Transform parent in parents)
		{
			Dictionary<ushort, Transform> effects;
			if (parent == null || !m_dicPlaying.TryGetValue(parent, out effects))
				continue;

			Transform effect;
			if (effects.TryGetValue(effectID, out effect))
			{
				effects.Remove(effectID);
				if (effect != null && MbResourceManager.Instance != null)
					MbResourceManager.Instance.DestroyParticle(effect);
			}
			// Removing empty inner maps keeps m_dicPlaying holding only parents that still have
			// something playing.
			if (effects.Count == 0)
				m_dicPlaying.Remove(parent);
		}
	}

	Transform _getMountPoint(Transform parent, ushort effectID)
	{
		MbEffectPosition effectPos = parent.GetComponent<MbEffectPosition>();
		// Position numbers are bytes, so effect ids above 255 always mount on the parent itself.
		if (effectPos != null && effectID <= byte.MaxValue)
		{
			Transform mount = effectPos.GetPosition((byte)effectID);
			if (mount != null)
				return mount;
		}
		return parent;
	}
}
