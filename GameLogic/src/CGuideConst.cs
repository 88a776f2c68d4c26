/*
 * Holds the storage key names and the numeric guide group and step IDs that tutorial code compares
 * against.
 */
using UnityEngine;

/// <summary>
/// Group IDs skip numbers, and the two step IDs at the end are numbered separately from the group
/// IDs.
/// </summary>
public class CGuideConst 
{
    /// <summary>
    /// These two keys are public static but not readonly, so any code can reassign them, unlike the
    /// IDs below.
    /// </summary>
    public static string FirstEnterGameGuideKey = "GUIDE_KEY_FIRSTENTERGAME";
    public static string TaskWindowGuideKey = "GUIDE_KEY_TASKWINDOW";

    /// <summary>
    /// 玩家首次进入游戏的引导组ID
    /// </summary>
    public static readonly ushort FirstCutsceneGuideID = 1;
    /// <summary>
    /// 采摘植物的引导组ID
    /// </summary>
    public static readonly ushort HarvestCropGuideID = 2;
    /// <summary>
    ///  进入飞船的引导组ID
    /// </summary>
    public static readonly ushort EnterSpacecraftGuideID = 4;
    /// <summary>
    /// 合成界面引导ID（棉线）
    /// </summary>
    public static readonly ushort ProduceGuideID = 5;
    /// <summary>
    /// 离开飞船界面引导组ID
    /// </summary>
    public static readonly ushort LeaveSpacecraftGuideID = 7;
    /// <summary>
    /// 预执行任务引导ID
    /// </summary>
    public static readonly ushort PreTaskGuideID = 9;//采麻与庄稼不同
    /// <summary>
    /// 任务相关引导ID
    /// </summary>
    public static readonly ushort TaskGuideID = 10;
    /// <summary>
    /// 完成会友院引导后，最后的引导
    /// </summary>
    public static readonly ushort LastGuideID = 15;

    /// <summary>
    /// 第一次进入飞船引导step
    /// </summary>
    public static readonly ushort EnterSpacecraftGuideStepID = 12;
    /// <summary>
    /// 第一次离开飞船引导step
    /// </summary>
    public static readonly ushort LeaveSpacecraftGuideStepID = 22;
}
