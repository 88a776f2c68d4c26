/*
 * Task enums: the task type, the reward kind and the events that CTask.OnEvent passes to every
 * sub-task script, each starting at zero.
 */
namespace GameLogic
{
    public class CTaskEnum
    {
        public enum ETaskType
        {
            ETT_ORDERTASK = 0,
        };

        public enum ETaskReward
        {
            ETRT_UNKNOWN = 0,
            ETRT_DIAMOND = 1, // 钻石
            ETRT_ITEM = 2, // 物品
        };

        public enum ETaskEvent
        {
            ETE_DEFAULT = 0,
            ETE_ITEMCOLLECT = 1, // 收集物品
        };
    }
}
