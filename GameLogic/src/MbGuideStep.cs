/*
 * Holds inspector settings for one guide step: objects or paths to highlight or hide, and whether
 * the step is compulsive (1 by default).
 */
using UnityEngine;

public class MbGuideStep : MonoBehaviour
{
    // 是否增强突出
    public GameObject HighLightObj = null;
    public string HighLightPath = null;

    // 需要隐藏的节点，使界面看起来更简洁
    public GameObject[] HideObjects = null;
    public string[] HideObjectPath = null;

    // 是否强制指引，一旦开始必须指引到最后
    public byte IsCompulsive = 1;

	// Use this for initialization
	void Start () {
		
	}
}
