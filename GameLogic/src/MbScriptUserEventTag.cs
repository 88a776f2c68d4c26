/*
 * Attaches one-shot tagged callbacks to GameObjects. RegisterEvent adds a component holding a tag
 * and a callback. OnTriggerUserEvent runs the callback only when the given tag matches, then
 * destroys that component. UnRegisterEvent destroys the first component with a matching tag
 * without calling its callback. One object can carry several tags, since each registration adds
 * its own component.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using TalriTia.Utility;

public class MbScriptUserEventTag : MonoBehaviour
{
    public static List<Hashtable> userEventList = new List<Hashtable>();
    public string userTag;
    public UnityAction<string, GameObject> userEventCallback;

    /// <summary>
    /// 为目标物体注册一个Tag,由脚本端完成标记，执行OnTriggerUserEvent函数后会触发registerTag的操作.
    /// </summary>
    /// <param name="target">需要加入Tag的目标物体 </param>
    /// <param name="tag">tag名称</param>
    public static bool RegisterEvent(GameObject target, string tag, UnityAction<string, GameObject> userEvent)
    {
        // Registering the same tag twice adds a second component. UnRegisterEvent then removes
        // only the first match.
        MbScriptUserEventTag tagObj = target.AddComponent<MbScriptUserEventTag>();
        tagObj.userTag = tag;
        tagObj.userEventCallback = userEvent;
        return true;
    }

    /// <summary>
    /// 解除目标物体上的标记
    /// </summary>
    public static void UnRegisterEvent(GameObject target, string tag)
    {
        MbScriptUserEventTag[] tags = target.GetComponents<MbScriptUserEventTag>();
        foreach (MbScriptUserEventTag oneTag in tags)
        {
            if (oneTag.userTag == tag)
            {
                oneTag.Dispose();
                break;
            }
        }
    }

    /// <summary>
    /// 给目标物体派发注册的事件，触发并销毁
    /// </summary>
    public void OnTriggerUserEvent(string tag)
    {
        // A mismatched tag leaves the component in place, so it can still fire later.
        if (userTag != tag)
            return;
        if (userEventCallback != null)
        {
            userEventCallback(tag, gameObject);
        }
        // The component is removed even when no callback was set. Unity's Destroy takes effect
        // after the current update, not immediately.
        Dispose();
    }

    public void Dispose()
    {
        Destroy(this);
    }
}
