// 系统脚本数据的跨域接口 (CTradeSystem.SystemData)
public interface CSystemDataInterface
{
	void C_DeInit();
}
