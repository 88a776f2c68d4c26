using UnityEngine;

// 给 UI 对象挂一个字符串标记 (如多选项的序号)
public class MbUITag : MonoBehaviour
{
	public string UITag = string.Empty;
}
