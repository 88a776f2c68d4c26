// Stand-in for NGUI's UIScrollView: a scrolled area of widgets (nothing scrolls here; callers only find it).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}
