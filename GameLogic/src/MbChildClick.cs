/*
 * Forwards a click on this object to the handler in OnClickDele, if one is set.
 */
using UnityEngine;

public class MbChildClick : MonoBehaviour
{
	public delegate void OnClickDelegate();

	public OnClickDelegate OnClickDele;

	void OnClick()
	{
		if (OnClickDele != null)
		{
			OnClickDele();
		}
	}
}
