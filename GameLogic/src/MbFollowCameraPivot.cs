/*
 * Moves this pivot onto the Player-tagged object each LateUpdate; the object is found by tag in
 * Start and again in OnMainPlayerLoad. With IsUpGravity, the pivot sits 0.5 units above the player
 * along world Y; otherwise it sits on the player with its up axis pointing away from the world
 * origin.
 */
using UnityEngine;

public class MbFollowCameraPivot : MonoBehaviour
{
    public bool IsUpGravity = false;
    private Transform player;     //跟踪角色
    private void Start()
    {
        var o= GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
        if (o != null)
        {
            player = o.transform;
        }
    }
    private void LateUpdate()
    {
        if (player != null)
        {
            if (IsUpGravity)
            {
                transform.position = player.position + new Vector3(0, 0.5f, 0);
            }
            else
            {
                //角色位置
                transform.position = player.position;
                transform.up = player.position.normalized;
            }
        }
    }
    public void OnMainPlayerLoad()
    {
        var o = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
        if (o != null)
        {
            player = o.transform;
        }
    }
}
