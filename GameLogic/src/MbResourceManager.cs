/*
 * Spawns and recycles models and particle effects through the two PoolManager pools "Models" and
 * "Particles", which are looked up in Start. IsReady becomes true even if either pool is missing;
 * each entry point then logs and returns early. The first request for a prefab loads it from
 * Resources or from an asset bundle, wraps it in a PrefabPool with shared cull settings and
 * registers it under its file name. Later requests spawn straight from the pool. Auto-destructing
 * particle spawns start coroutines that despawn the instance once its particles have died out.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using SysDataRow;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using CVersionInfoLocal;
using TalriTia.Utility;

public class MbResourceManager : MonoBehaviour
{
    private SpawnPool m_modelSpawnPool;
    private SpawnPool m_particleSpawnPool;
    private bool m_isReady = false;

    private static MbResourceManager m_instance = null;
    public static MbResourceManager Instance
    {
        get { return m_instance; }
    }

    public static string CurPlatformPackDir
    {
        // Folder under which per-platform bundles are looked up; a platformString of "ios" gives
        // "package_ios".
        get { return "package_" + CPlatformDef.platformString; }
    }

    public bool IsReady
    {
        get { return m_isReady; }
    }

    void Awake()
    {
        // Assigned with no check, so Instance returns whichever MbResourceManager woke last.
        m_instance = this;
    }

	// Use this for initialization
	void Start ()
    {
        // A pool absent from PoolManager leaves its field null, which the public methods test
        // before doing anything.
        if(PoolManager.Pools.ContainsKey("Models"))
            m_modelSpawnPool = PoolManager.Pools["Models"];
        if (PoolManager.Pools.ContainsKey("Particles"))
            m_particleSpawnPool = PoolManager.Pools["Particles"];

        m_isReady = true;
	}

    //模型预制体加载接口
    //参数prefabPath: 例如“Effect/magic_00”，不包含后缀
    public Transform InstantiateModel(string prefabPath, bool isStreamingFile = false, int preloadAmount = 1)
    {
        if (m_modelSpawnPool == null)
        {
            CDebugOut.LogError("<InstantiateModel> Must Have \"Models\" Spawn Pool First!");
            return null;
        }

        Transform ret = null;

        // Only the last path segment is kept, so "Effect/magic_00" becomes "magic_00". Two paths
        // with the same file name in different folders share one pool entry, and the later one is
        // served the earlier one's prefab.
        string prefabName = Path.GetFileName(prefabPath);
        // Only the first request for a name loads anything. After that, the registered pool is
        // reused and isStreamingFile and preloadAmount no longer matter.
        if (!m_modelSpawnPool.prefabPools.ContainsKey(prefabName))
        {
            if (!isStreamingFile) //非热更新的预制体
            {
                Transform prefab = Resources.Load<Transform>(prefabPath);
                if (prefab == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateModel> Load file from \"Resources\" folder failed! <{0}>", prefabPath));
                    return null;
                }

                PrefabPool prefabPool = _createDefaultPrefabPool(prefab, preloadAmount);
                if (prefabPool == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateModel> Create PrefabPool Failed! <{0}>", prefabName));
                    return null;
                }

                m_modelSpawnPool.CreatePrefabPool(prefabPool);
            }
            else
            {
                // A resource entry known to CResMgrNative is preferred. Otherwise the bundle is
                // read synchronously from StreamingAssets at
                // package_<platform>/<prefabPath>.assetbundle.
                CResInfo resInfo = CResMgrNative.Instance.FindResInfo(CurPlatformPackDir, prefabPath);
                AssetBundle assetBundle;
                if (resInfo == null)
                {
                    assetBundle = CResMgrNative.Instance.LoadFromStreamingAssetsImmediate(CurPlatformPackDir + "/" + prefabPath + ".assetbundle");
                    if (assetBundle == null)
                    {
                        CDebugOut.LogError(string.Format("<InstantiateModel> Load file from \"StreamingAsset\" folder failed! <{0}/{1}.assetbundle>", CurPlatformPackDir, prefabPath));
                        return null;
                    }
                }
                else
                {
                    assetBundle = resInfo.LoadAssetBundle();
                    if (assetBundle == null)
                    {
                        CDebugOut.LogError(string.Format("<InstantiateModel> Load file by \"resInfo\" failed! <{0}/{1}.assetbundle>", CurPlatformPackDir, prefabPath));
                        return null;
                    }
                }

                // The asset inside the bundle is looked up by the bare file name, not the full
                // path.
                GameObject prefabObject = assetBundle.Load(prefabName) as GameObject;
                if (prefabObject == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateModel> Load GameObject <{0}> from AssetBundle failed!", prefabName));
                    assetBundle.Unload(false);
                    return null;
                }

                PrefabPool prefabPool = _createDefaultPrefabPool(prefabObject.transform, preloadAmount);
                if (prefabPool == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateModel> Create PrefabPool Failed! <{0}>", prefabPath));
                    return null;
                }

                // Unload(false) releases the bundle but keeps objects already loaded from it, so
                // the prefab held by the pool stays usable.
                assetBundle.Unload(false);
                m_modelSpawnPool.CreatePrefabPool(prefabPool);
            }
        }

        ret = m_modelSpawnPool.Spawn(prefabName);
        return ret;
    }

    /// <summary>
    /// Returns true once a load or spawn has been started, not when it succeeds. The instance
    /// arrives through onInstantiated, which is not called when loading fails, because errors are
    /// only logged.
    /// </summary>
    public bool InstantiateModelAsync(string prefabPath, Action<Transform> onInstantiated, bool isStreamingFile = false, int preloadAmount = 1)
    {
        if (m_modelSpawnPool == null)
        {
            CDebugOut.LogError("<InstantiateModelAsync> Must Have \"Models\" Spawn Pool First!");
            return false;
        }

        string prefabName = Path.GetFileName(prefabPath);
        if (!m_modelSpawnPool.prefabPools.ContainsKey(prefabName))
        {
            if (!isStreamingFile) //非热更新的预制体
            {
                // Runs when Resources.LoadAsync completes. Any exception while building the pool
                // or spawning is caught and only logged, so the caller gets no callback.
                Action<Transform, string> onPrefabLoaded = delegate(Transform prefab, string tag)
                {
                    try
                    {
                        PrefabPool prefabPool = _createDefaultPrefabPool(prefab, preloadAmount);
                        if (prefabPool == null)
                        {
                            CDebugOut.LogError("<InstantiateModelAsync> Create PrefabPool Failed! <" + prefabPath.ToString() + ">");
                            return;
                        }

                        m_modelSpawnPool.CreatePrefabPool(prefabPool);

                        if (onInstantiated != null)
                            onInstantiated(m_modelSpawnPool.Spawn(prefabName));
                    }
                    catch
                    {
                        CDebugOut.LogError(string.Format("<InstantiateModelAsync> Load file failed! <{0}>", prefabPath));
                    }

                    return;
                };

                base.StartCoroutine(_loadResFromResources(prefabPath, onPrefabLoaded));
            }
            else
            {
                // 此种加载方式为动态下载，流加载AssertBundle
                Action<AssetBundle, string> onLoadAssetBundle = delegate(AssetBundle assetBundle, string tag)
                {
                    try
                    {
                        // A null bundle is sent to the catch so it is logged, with the tag as its
                        // name, like any other load failure.
                        if (assetBundle == null)
                            throw new Exception();

                        GameObject prefabObject = assetBundle.Load(prefabName) as GameObject;
                        if (prefabObject == null)
                        {
                            CDebugOut.LogError(string.Format("<InstantiateModelAsync> Load GameObject <{0}> from AssetBundle failed!", prefabName));
                            assetBundle.Unload(false);
                            return;
                        }

                        PrefabPool prefabPool = _createDefaultPrefabPool(prefabObject.transform, preloadAmount);
                        if (prefabPool == null)
                        {
                            CDebugOut.LogError(string.Format("<InstantiateModelAsync> Create PrefabPool Failed! <{0}>", prefabPath));
                            return;
                        }

                        assetBundle.Unload(false);
                        m_modelSpawnPool.CreatePrefabPool(prefabPool);

                        if (onInstantiated != null)
                            onInstantiated(m_modelSpawnPool.Spawn(prefabName));
                    }
                    catch
                    {
                        CDebugOut.LogError(string.Format("<InstantiateModelAsync> assetBundle<{0}>加载失败", tag));
                    }
                };

                // 目前的做法是先从自己的资源包中查找资源，如果没有的话再从StreamingAsset加载
                CResInfo resInfo = CResMgrNative.Instance.FindResInfo(CurPlatformPackDir, prefabPath);
                if (resInfo == null)
                {
                    // 从StreamingAsset加载指定Assetbundle
                    Action<WWW, string> onLoadWWW = delegate(WWW www, string tag)
                    {
                        try
                        {
                            onLoadAssetBundle(www.assetBundle, tag);
                        }
                        catch
                        {
                            CDebugOut.LogError(string.Format("<InstantiateModelAsync> onLoadWWW error <{0}>", tag));
                        }

                        return;
                    };

                    // The same string serves as both path and tag, so error logs show the bundle
                    // path.
                    string url = CurPlatformPackDir + "/" + prefabPath + ".assetbundle";
                    CResMgrNative.Instance.LoadFromStreamingAssets(url, url, onLoadWWW);
                }
                else
                {
                    resInfo.BeginLoadAssetBundle(onLoadAssetBundle);
                }
            }
        }
        else
        {
            // For an already registered prefab, the spawn is deferred by a coroutine, so
            // onInstantiated is never invoked inside this call.
            StartCoroutine(_onInstaniateObject(prefabName, onInstantiated));
        }

        return true;
    }

    //模型预制体销毁接口
    public void DestroyModel(Transform destroyObj, float fDelay = 0f)
    {
        if (m_modelSpawnPool == null)
        {
            Debug.LogError("<DestroyModel> Must Have \"Models\" Spawn Pool First!");
            return;
        }

        // When the pool object is inactive or disabled, the request is dropped and the object is
        // left as it is.
        if (m_modelSpawnPool.isActiveAndEnabled)
            m_modelSpawnPool.Despawn(destroyObj, fDelay, m_modelSpawnPool.transform);
    }

    //Particle系统预制体加载接口
    //参数prefabPath: 例如“Effect/magic_00”，不包含后缀
    public Transform InstantiateParticle(string prefabPath, bool autoDestruct, bool isStreamingFile = false, int preloadAmount = 1)
    {
        if (m_particleSpawnPool == null)
        {
            CDebugOut.LogError("<InstantiateParticle> Must Have \"Particles\" Spawn Pool First!");
            return null;
        }

        Transform ret = null;

        string prefabName = Path.GetFileName(prefabPath);
        // If the name is not yet registered and isStreamingFile is true, null is returned with no
        // log; particles are loaded only from Resources.
        if (!m_particleSpawnPool.prefabPools.ContainsKey(prefabName))
        {
            if (!isStreamingFile) //非热更新的预制体
            {
                Transform prefab = Resources.Load<Transform>(prefabPath);
                if (prefab == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateParticle> Load File from \"Resources\" folder failed! <{0}>", prefabPath));
                    return null;
                }

                // Only the prefab root is checked: it needs a ParticleSystem or a legacy
                // ParticleEmitter, and children are not inspected.
                if (prefab.GetComponent<ParticleSystem>() == null && prefab.GetComponent<ParticleEmitter>() == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateParticle> Prefab <{0}> must have \"ParticleSystem\" or \"ParticleEmitter\" Component", prefabPath));
                    return null;
                }

                PrefabPool prefabPool = _createDefaultPrefabPool(prefab, preloadAmount);
                if (prefabPool == null)
                {
                    CDebugOut.LogError(string.Format("<InstantiateParticle> Create PrefabPool Failed! <{0}>", prefabName));
                    return null;
                }

                m_particleSpawnPool.CreatePrefabPool(prefabPool);
            }
            else
            {
                return null;
            }
        }

        // The new instance starts at the prefab's own local position and rotation.
        Transform prefab2 = m_particleSpawnPool.prefabs[prefabName];
        // With autoDestruct, listener coroutines return the instance to the pool after its
        // particles are gone. Without it, the caller must call DestroyParticle.
        if (autoDestruct)
        {
            ret = m_particleSpawnPool.Spawn(prefab2, prefab2.localPosition, prefab2.localRotation).transform;
            if (ret == null)
                return null;

            ParticleSystem particle = ret.GetComponent<ParticleSystem>();
            if (particle != null)
            {
                // 添加FixThread组件，修正粒子loop结束时入缓存产生的残影问题
                if (ret.gameObject.GetComponent<MbFXThreadFix>() == null)
                {
                    ret.gameObject.AddComponent<MbFXThreadFix>();
                }

                // The instance is handed back only after the listener sees its particle systems
                // die.
                base.StartCoroutine(ListenForEmitDespawn(particle));
            }

            ParticleEmitter particle2 = ret.gameObject.GetComponent<ParticleEmitter>();
            if (particle2 != null)
            {
                ParticleAnimator anim = ret.gameObject.GetComponent<ParticleAnimator>();
                if (anim != null)
                    anim.autodestruct = false;

                particle2.emit = true;
                base.StartCoroutine(ListenForEmitDespawn(particle2, true));

                ParticleEmitter[] children = ret.GetComponentsInChildren<ParticleEmitter>();
                // Starts at 1 to skip the root emitter, which comes first in the result and is
                // handled above. Child emitters are only stopped when empty, not despawned
                // (isDespawn false).
                for (int i = 1; i < children.Length; i++)
                {
                    anim = children[i].gameObject.GetComponent<ParticleAnimator>();
                    if (anim != null)
                        anim.autodestruct = false;

                    children[i].emit = true;
                    base.StartCoroutine(ListenForEmitDespawn(children[i], false));
                }
            }
        }
        else
        {
            ret = m_particleSpawnPool.Spawn(prefab2, prefab2.localPosition, prefab2.localRotation).transform;

            // 添加FixThread组件，修正粒子loop结束时入缓存产生的残影问题
            if (ret.gameObject.GetComponent<MbFXThreadFix>() == null)
            {
                ret.gameObject.AddComponent<MbFXThreadFix>();
            }
        }

        return ret;
    }

    public void DestroyParticle(Transform destroyObj, float fDelay = 0.0f)
    {
        if (m_particleSpawnPool == null)
        {
            Debug.LogError("<DestroyParticle> Must Have \"Particles\" Spawn Pool First!");
            return;
        }

        if (m_particleSpawnPool.isActiveAndEnabled)
        {
            // A ParticleSystem instance is only reparented under the pool and deactivated, not
            // despawned. If a listener coroutine is running for it, the coroutine sees the object
            // inactive, clears the particles and ends without despawning.
            ParticleSystem particle = destroyObj.GetComponent<ParticleSystem>();
            if (particle != null)
            {
                //粒子会有残影存在，在Despawn时SetActive会导致FadeOut效果不可见，因此这里销毁Parenet并Deactive该对象，延迟Despawn
                destroyObj.parent = m_particleSpawnPool.transform;
                destroyObj.gameObject.SetActive(false);
            }
            else
                m_particleSpawnPool.Despawn(destroyObj, m_particleSpawnPool.transform);
        }
    }

    // 创建默认PrefabPool的通用规则配置
    private PrefabPool _createDefaultPrefabPool(Transform prefab, int preloadAmount = 1)
    {
        // Every pool gets these settings. Surplus despawned instances are culled in batches of up
        // to 5, every 5 seconds, once the pool holds more than 5 instances. With limitInstances
        // false, limitAmount and limitFIFO take no effect.
        PrefabPool prefabPool = new PrefabPool(prefab);

        prefabPool.preloadAmount = preloadAmount;
        prefabPool.cullDespawned = true;
        prefabPool.cullAbove = 5;
        prefabPool.cullDelay = 5;
        prefabPool.cullMaxPerPass = 5;
        prefabPool.limitInstances = false;
        prefabPool.limitAmount = 5;
        prefabPool.limitFIFO = true;

        return prefabPool;
    }

    // 创建Prefab对象
    private IEnumerator _onInstaniateObject(string prefabName, Action<Transform> onInstantiated)
    {
        // Waiting for the end of the frame keeps the async path from calling back during the
        // caller's own call.
        yield return new WaitForEndOfFrame();

        if (onInstantiated != null)
            onInstantiated(m_modelSpawnPool.Spawn(prefabName));
    }

    // 动态读取Prefab资源
    private IEnumerator _loadResFromResources(string prefabPath, Action<Transform, string> onPrefabLoaded)
    {
        ResourceRequest request = Resources.LoadAsync<Transform>(prefabPath);

        yield return request; //等到资源加载完成时

        // A failed load still calls back, with a null asset, leaving the callback's try/catch to
        // handle it; the tag passed is the bare file name.
        if (request.isDone && onPrefabLoaded != null)
        {
            string prefabName = Path.GetFileName(prefabPath);
            onPrefabLoaded(request.asset as Transform, prefabName);
        }
    }

    // 监听粒子是否完成喷射状态，然后执行Despawn操作
    private IEnumerator ListenForEmitDespawn(ParticleSystem emitter)
    {
        // Waits past the start delay plus a quarter second so IsAlive is not checked before
        // emission has begun.
        yield return new WaitForSeconds(emitter.startDelay + 0.25f);

        float safetimer = 0.0f;
        // IsAlive(true) includes child systems. If the object is deactivated meanwhile, for
        // example by DestroyParticle, its particles are cleared and the coroutine ends without
        // despawning.
        while (emitter.IsAlive(true))
        {
            if (!PoolManagerUtils.activeInHierarchy(emitter.gameObject))
            {
                emitter.Clear(true);
                yield break;
            }

            safetimer += Time.deltaTime;
            // Past 300 s of summed frame time, the warning repeats every frame while waiting
            // continues; nothing forces a despawn.
            if (safetimer > 300.0f)
                Debug.LogWarning(string.Format("SpawnPool {0}: Timed out while listening for all particles to die. Waited for {1}sec.", m_particleSpawnPool.poolName, m_particleSpawnPool.maxParticleDespawnTime));

            yield return null;
        }

        m_particleSpawnPool.Despawn(emitter.transform, m_particleSpawnPool.transform);
    }

    private IEnumerator ListenForEmitDespawn(ParticleEmitter emitter, bool isDespawn)
    {
        // One frame plus its end gives the emitter, just set to emit, time to produce particles,
        // so particleCount is not zero on the first check.
        yield return null;
        yield return new WaitForEndOfFrame();

        float safetimer = 0.0f;
        while (emitter.particleCount > 0)
        {
            safetimer += Time.deltaTime;
            // Past the pool's maxParticleDespawnTime, the warning repeats every frame and the loop
            // keeps waiting.
            if (safetimer > m_particleSpawnPool.maxParticleDespawnTime)
                Debug.LogWarning(string.Format("SpawnPool {0}: Timed out while listening for all particles to die. Waited for {1}sec.", m_particleSpawnPool.poolName, m_particleSpawnPool.maxParticleDespawnTime));

            yield return null;
        }

        // Emission stops once the count reaches zero. Only the root emitter's listener (isDespawn
        // true) returns the instance to the pool.
        emitter.emit = false;
        if (isDespawn)
            m_particleSpawnPool.Despawn(emitter.transform, m_particleSpawnPool.transform);
    }
}
