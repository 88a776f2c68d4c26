/*
 * Spawns a UI effect prefab from effectPath as a child of this object, either each time the object
 * is enabled or each time it is clicked. The effect is deactivated again on disable, on destroy,
 * or after a delay when it does not loop. At most one effect instance exists at a time:
 * m_iconEffect tracks it, and _destroyEffect clears it so the next trigger can spawn a new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class MbPlayerUIEffect : MonoBehaviour
{
    public enum ETriggerType
    {
        E_ON_ENABLE,
        E_ON_CLICK
    }

    public int effectId;
    public string effectPath;
	public bool loop = false;
    public ETriggerType triggerType = ETriggerType.E_ON_ENABLE;
    public float delayedTime = 0;
    public bool belowButton = true;

    private GameObject m_iconEffect;
    private string m_filePath;

    void Start()
    {
        m_filePath = effectPath;
        if (effectId != 0)
        {
        }
        if (triggerType == ETriggerType.E_ON_CLICK)
        {
            StartCoroutine(_AddClick());
        }
    }
    
    /// <summary>
    /// Appends to onClick only after another component has set it, so a component that assigns
    /// onClick outright, as MbMUITask01Item.Start does, has already done so and does not replace
    /// this handler; if no handler appears within ten frames, nothing is attached.
    /// </summary>
    System.Collections.IEnumerator _AddClick()
    {
        for (int i = 0; i < 10; i++)
        {
            if (UIEventListener.Get(gameObject).onClick != null)
            {
                UIEventListener.Get(gameObject).onClick += OnClickBtn;
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    void OnEnable()
    {
        if (string.IsNullOrEmpty(m_filePath))
            m_filePath = effectPath;
        if (string.IsNullOrEmpty(m_filePath))
            return;

        if (triggerType == ETriggerType.E_ON_ENABLE)
        {
            _playEffect();
        }
    }

    void OnClickBtn(GameObject go)
    {
        if (string.IsNullOrEmpty(m_filePath))
            return;

        if (triggerType == ETriggerType.E_ON_CLICK)
        {
            _playEffect();
        }
    }

    void OnDisable()
    {
        _destroyEffect();
    }

    void OnDestroy()
    {
        _destroyEffect();
    }

    // Update is called once per frame
    void Update()
    {
    }

    bool _playEffect()
    {
        // An effect that is already showing blocks a second spawn.
        if (m_iconEffect != null)
            return false;

        m_iconEffect = MbUIManager.MInstance.SpawnUIObject(gameObject, m_filePath);
        if (m_iconEffect != null)
        {
			if(belowButton)
			{
				int depth = 0;
				UIPanel panel = gameObject.GetComponent<UIPanel>();
				if(panel != null)
				{
					depth = panel.depth;
				}
				else 
				{
					UIWidget widget = gameObject.GetComponent<UIWidget>();
					if(widget != null)
						depth = widget.depth;
				}
				UIWidget iconWidget = m_iconEffect.GetComponent<UIWidget>();
				// One below the depth of the button's panel or widget (0 if it has neither), so
				// the effect draws beneath the button.
				if(iconWidget != null)
					iconWidget.depth = depth - 1;
			}
            // Looping effects stay until the object is disabled or destroyed.
            if (!loop)
            {
                UISpriteAnimation effect = m_iconEffect.GetComponent<UISpriteAnimation>();
                if (effect)
                {
                    StartCoroutine(_delayDestroy((float)effect.frames / effect.framesPerSecond));
                    return true;
                }

                StartCoroutine(_delayDestroy(delayedTime));
                return true;
            }
        }

        return false;
    }

    System.Collections.IEnumerator _delayDestroy(float delayTime)
    {
        // Waits delayTime plus half a second before deactivating the effect.
        yield return new WaitForSeconds(delayTime + (float)0.5);
        _destroyEffect();
    }

    void _destroyEffect()
    {
        if (m_iconEffect != null)
            CUIManager.DeactiveUIObject(m_iconEffect);
        m_iconEffect = null;
    }
}
