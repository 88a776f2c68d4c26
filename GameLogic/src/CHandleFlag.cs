/*
 * Keeps one process-wide set of input and building state flags in a CFlag32. Other scripts add,
 * remove and test flags by EFlag value; the player, stone and fishing scripts read
 * ES_CONTROLPLAYER and ES_CONSTRUCTING here.
 */
using TalriTia.Utility;

/// <summary>
/// 用于管理操作标志位的类
/// </summary>
public class CHandleFlag : CSingleton<CHandleFlag> {
    private CFlag32 m_Flag = new CFlag32();

    /// <summary>
    /// 标志位
    /// </summary>
    public enum EFlag {
        /// <summary>
        /// Each value is handed to CFlag32 as a plain int, so a new flag needs a number no other
        /// entry uses.
        /// </summary>
        ES_CONTROLCAMERA    = 0x00, //控制摄像机
        ES_CONTROLPLAYER    = 0x01, //控制角色
        ES_CreateSpaceStation = 0x02,   //建造空间站中
        ES_CreateHouse      = 0x03, //建造房子中
        ES_CreatePlayer     = 0x04, //放置角色中
        ES_CreateFloor      = 0x05, //创建地基中
        ES_DragModel        = 0x06, //拖动模型
        ES_CameraCollision  = 0x07,   //摄像机碰撞检测
        ES_CameraThrough    = 0x08,   //穿过摄像机遮挡的建筑物
        ES_CONSTRUCTING     = 0x09,	//建造实体中
    }

    /// <summary>
    /// 添加标志位
    /// </summary>
    /// <param name="eState">E state.</param>
    public void 	AddFlag( EFlag eState ){
        m_Flag.AddFlag( ( int )eState );
    }

    /// <summary>
    /// 去除标志位
    /// </summary>
    /// <param name="eState">E state.</param>
    public void 	DelFlag( EFlag eState ){
        m_Flag.DelFlag( ( int )eState );
    }

    /// <summary>
    /// 判断标志位是否存在
    /// </summary>
    /// <returns><c>true</c>, if the flag is set, <c>false</c> otherwise.</returns>
    /// <param name="eState">E state.</param>
    public bool Containd( EFlag eState ){
        return m_Flag.Containd( ( int )eState );
    }
}
