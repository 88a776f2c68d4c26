using UnityEngine;
using BrivaNex.UnityComponent;
using PathologicalGames;
using BrivaNex.Ctrl.Animator;

//面板上的模板组件基类
[DisallowMultipleComponent]
public class MbUITemplate : MonoBehaviour
{
}
