/*
 * Keeps the object stuck to the planet surface under the mouse while it is dragged, and also moves
 * it there on a left press that is not over UI. During a drag every child collider becomes a
 * trigger so it does not block physics; when the drag ends, all of them are set back to
 * non-trigger, whatever they were before.
 */
using UnityEngine;

public class MbDragObj : MonoBehaviour
{
	private bool isDraggingStart;

    void Start()
    {
    }

	void OnEnable()
	{
		// Clearing the flag on enable stops a re-enabled object from still following the mouse.
		isDraggingStart = false;
	}

    // Update is called once per frame
    void Update()
    {
		if (isDraggingStart)
		{
			CSceneSystem.StickObjectOnPlanet(transform, Input.mousePosition);
		}
        else if (!CGlobalConfig.IsHoverUI() && Input.GetMouseButtonDown(0))
        {
			CSceneSystem.StickObjectOnPlanet(transform, Input.mousePosition);
        }
    }

    void OnClick()
    {

    }

    void OnDragStart()
    {
		isDraggingStart = true;
		_disableCollider(transform);   
    }

    void OnDrag(Vector2 delta)
    {
    }

    void OnDragEnd()
    {
		isDraggingStart = false;

		_enableCollider(transform);
    }

	void _enableCollider(Transform trans)
	{
		Collider[] cols = trans.GetComponentsInChildren<Collider>();
		foreach (Collider col in cols)
		{
			if (col)
			{
				col.isTrigger = false;
			}
		}
	}

	void _disableCollider(Transform trans)
	{
		Collider[] cols = trans.GetComponentsInChildren<Collider>();
		foreach (Collider col in cols)
		{
			if (col)
			{
				col.isTrigger = true;
			}
		}
	}
}
