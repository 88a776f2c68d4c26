// 测试用跨域接口: 脚本类实现它, CLSExamClass 转调脚本
public interface CExamInterface
{
	string GetName();
	string GetDesc();
	void SetName(string name);
}
