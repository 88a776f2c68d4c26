/*
 * Clears the particles of every ParticleSystem below this object, inactive ones included, whenever
 * it is disabled.
 */
using UnityEngine;

// 修正粒子 loop 结束后入缓存池产生的残影: 回收(隐藏)时清掉残留粒子
public class MbFXThreadFix : MonoBehaviour
{
	void OnDisable()
	{
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particle in particles)
		{
			particle.Clear();
		}
	}
}
