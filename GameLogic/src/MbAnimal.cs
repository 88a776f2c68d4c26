/*
 * Drives one animal object in the scene. StartFSM reads the creature template and sets up two
 * state machines: a growth and harvest AI, only when the template has a GrownTime or MatureTime,
 * and a movement AI. Update ticks both machines. A click on the object, or one forwarded from a
 * child collider through MbChildClick, plays a punch effect and after 0.1 s opens a menu whose
 * choices depend on growth state. Menu choices come back through _cbOnBtnAnimalOperation. Feeding
 * and harvesting happen in two steps: FeedAnimal and HarvestAnimal check local conditions and send
 * a request through MbSceneSystem, then OnFeedAnimal and OnHarvestAnimal apply the result to
 * items, exp and the AI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PTBuf;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;

public class MbAnimal : MonoBehaviour
{
	ulong m_instID = CGlobalData.INVALID_INST_ID;
	public ulong InstID
	{
		get { return m_instID; }
		set { m_instID = value; }
	}

	ushort m_animalID = CGlobalData.INVALID_TMPL_ID;
	public ushort AnimalID
	{
		get { return m_animalID; }
		set { m_animalID = value; }
	}

	CCreatureTmpl m_animalTmpl;
	public CCreatureTmpl AnimalTmpl
	{
		get { return m_animalTmpl; }
		set { m_animalTmpl = value; }
	}

	GameObject m_terrainObj;
	MbCharacterAnimatorStateMgr m_animatorStateMgr;
	public float m_walkAnimSpeed = 1.0f;

	/// <summary>
	/// Holds the loaded model file so ChangeModel can skip a swap to the same file; StartFSM sets
	/// it from the template.
	/// </summary>
	string m_currentModelFile = string.Empty;

	/// <summary>
	/// Scene record for this instance, looked up in StartFSM; the menu reads its startTime and
	/// subType.
	/// </summary>
	CPlanetEntity m_entityData;
	CAIAnimal m_aiAnimal;
    /// <summary>
    /// A value of -1 means no real-time stamp has been taken yet. Only Start resets it, so after
    /// the object is disabled and re-enabled, the first growth tick covers the whole time it was
    /// disabled.
    /// </summary>
    float m_fLastUpdateTime = -1.0f;
	/// <summary>
	/// Makes sure a gravity character controller exists, because StartFSM hands it to the movement
	/// AI. The animator state manager goes on the Animator's own object, where its required
	/// components live.
	/// </summary>
	void Awake()
	{
		if (null == gameObject.GetComponent<MbGravityCharacterCtrl>())
		{
			gameObject.AddComponent<MbGravityCharacterCtrl>();
		}

		Animator anim = gameObject.GetComponentInChildren<Animator>();
		if (null != anim)
		{
			m_animatorStateMgr = NGUITools.AddMissingComponent<MbCharacterAnimatorStateMgr>(anim.gameObject);
		}
	}

	void Start()
	{
		m_terrainObj = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Terrain);
        m_fLastUpdateTime = -1.0f;

		_addChildClick();
	}

	void OnEnable()
	{
		// Passing true includes inactive children, so particle objects that were switched off get
		// reactivated.
		ParticleSystem[] pss = gameObject.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem ps in pss)
		{
			if (!ps.gameObject.activeInHierarchy)
			{
				ps.gameObject.SetActive(true);
			}
		}

        if (m_fLastUpdateTime < 0.0f)
        {
            m_fLastUpdateTime = Time.realtimeSinceStartup;
        }
	}

	/// <summary>
	/// Created with the component, so Update ticks it even before StartFSM; after StopFSM clears
	/// it, StartFSM builds a new one.
	/// </summary>
	CAIAnimalMovement m_aiAnimalMove = new CAIAnimalMovement();

	void Update()
	{
		if (m_aiAnimal != null)
		{
			// Growth uses the real-time clock, which Time.timeScale does not affect, while
			// movement below uses the scaled Time.deltaTime.
			float fCurTime = Time.realtimeSinceStartup;
            if (m_fLastUpdateTime < 0.0f)
            {
                m_fLastUpdateTime = fCurTime;
            }

			float fDeltaTime = fCurTime - m_fLastUpdateTime;
			m_fLastUpdateTime = fCurTime;

			m_aiAnimal.update(fDeltaTime);
		}

		if (m_aiAnimalMove != null)
		{
			m_aiAnimalMove.update(Time.deltaTime);
		}
	}

	void OnDisable()
	{

	}

	void OnClick()
	{
        // Clicks are ignored while construction mode is flagged or while the scene system reports
        // the object as unreachable.
        if (TalriTia.Utility.CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING))
        {
            return;
        }
        if (!MbSceneSystem.MInstance.IsObjectReachable(this.transform))
        {
            return;
        }

        iTween.PunchScale(gameObject, new Vector3(0.1f, 0.12f, 0.1f), 1.0f);

        StartCoroutine(_DelayedClick());
	}

	/// <summary>
	/// Can be called again: existing AI objects are reused and given new parameters. A missing
	/// template skips only the growth AI, so movement still starts. Rigidbody and MbGravity are
	/// added before the movement AI is wired to the character controller.
	/// </summary>
	public void StartFSM(DateTime startTime, int havestCnt)
	{
		if (null == m_entityData)
		{
			m_entityData = CSingleton<CSceneSystem>.Instance.FindPlanetObjectInScene(InstID);
		}

		m_animalTmpl = CCreatureTable.Instance.GetTmpl(m_animalID);
        if (null == m_animalTmpl)
        {
            CDebugOut.LogWarning("<Animal AI> 无法启动FSM State: 获取不到动物信息: " + m_animalID);
        }
        else
        {
            m_currentModelFile = m_animalTmpl.ModelFile;

            if (m_animalTmpl.GrownTime > 0 || m_animalTmpl.MatureTime > 0)
            {
                if (null == m_aiAnimal)
                {
                    m_aiAnimal = new CAIAnimal();
                }
                if (null != m_aiAnimal)
                {
                    m_aiAnimal.Owner = gameObject;
                    m_aiAnimal.FSMStateProcessParam.AnimalTmpl = m_animalTmpl;
                    m_aiAnimal.FSMStateProcessParam.StartTime = startTime;
                    m_aiAnimal.FSMStateProcessParam.HavestCnt = havestCnt;
                    m_aiAnimal.setFSMStates();
                }
            }
        }

		if (null == m_aiAnimalMove)
		{
			m_aiAnimalMove = new CAIAnimalMovement();
		}
		if (m_aiAnimalMove != null)
		{
			if (gameObject.GetComponent<Rigidbody>() == null) {
				gameObject.AddComponent<Rigidbody>();
			}
			if (gameObject.GetComponent<MbGravity>() == null) {
				gameObject.AddComponent<MbGravity>();
			}

			MbGravityCharacterCtrl gc = gameObject.GetComponent <MbGravityCharacterCtrl>();

			m_aiAnimalMove.Owner = gameObject;
			m_aiAnimalMove.FSMStateProcessParam.characterCtrl = gc;
			m_aiAnimalMove.setFSMStates();
		}
	}

	/// <summary>
	/// Dropping both AIs stops Update from ticking them, and HarvestAnimal and EnterHavest then do
	/// nothing.
	/// </summary>
	public void StopFSM()
	{
		if (null != m_aiAnimal)
		{
			m_aiAnimal = null;
		}

		if (m_aiAnimalMove != null)
		{
			m_aiAnimalMove = null;
		}
	}

	/// <summary>
	/// The comparison ignores case, so a file name that differs only in case does not reload the
	/// model. It reads AnimalTmpl.Category, so the template must already be set, for example by
	/// StartFSM.
	/// </summary>
	public void ChangeModel(string modelFile)
	{
		if (string.Equals(modelFile, m_currentModelFile, StringComparison.CurrentCultureIgnoreCase))
		{
			return;
		}

		if (MbSceneSystem.MInstance.ChangeModelForPlanetObject(InstID, gameObject, modelFile, (CEntityEnum.ECreatureCate)AnimalTmpl.Category))
		{
			m_currentModelFile = modelFile;

			// The new model brings its own Animator and children, so the animator manager and the
			// child click forwarders are attached again.
			Animator anim = gameObject.GetComponentInChildren<Animator>();
			if (null != anim)
			{
				m_animatorStateMgr = NGUITools.AddMissingComponent<MbCharacterAnimatorStateMgr>(anim.gameObject);
			}

			_addChildClick();
		}
	}

	public void EnterHavest()
	{
		// Movement halts here and restarts in OnHarvestAnimal once the harvest succeeds.
		if (null != m_aiAnimalMove)
		{
			m_aiAnimalMove.Stop();
		}
	}

	/// <summary>
	/// A Fodder of 0 in the template means no feed item is defined, which is logged as an error.
	/// With none in the bag, a dialog names the item and the animal. Otherwise only a request is
	/// sent; nothing is spent until OnFeedAnimal runs.
	/// </summary>
	public void FeedAnimal()
	{
		if (0 == AnimalTmpl.Fodder)
		{
			Debug.LogError("<FeedAnimal> TmplID: " + AnimalTmpl.Index);
			return;
		}

		int num = CSingleton<CPlayerManager>.Instance.MainPlayer.ItemBag.ItemNums.GetNum(AnimalTmpl.Fodder);
		if (0 == num)
		{
			Debug.LogWarning("<FeedAnimal> TmplID: " + AnimalTmpl.Index + ", not enough fodder : " + AnimalTmpl.Fodder);

			CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(AnimalTmpl.Fodder);
			if (null == itemTmpl)
			{
				return;
			}

			string[] tmp = { itemTmpl.Name, AnimalTmpl.Name };
			MbUIDialogBox.SDialogParam param = new MbUIDialogBox.SDialogParam();
			param.title = CLanguageManager.Get("loc_hint");
			param.msg = CLanguageManager.Get("loc_error_feed", tmp);
			param.btn1 = CLanguageManager.Get("loc_ok");
			param.btn2 = string.Empty;
			MbUIDialogBox.Dialog1.ShowDialog(param, null);

			return;
		}

		MbSceneSystem.MInstance.SendFeedSceneObjToGW(InstID);
	}

	public void OnFeedAnimal(DateTime startTime, int harvestCnt)
	{
		// 1. 扣除饲料
		if (CSingleton<CItemSystem>.Instance.SubItem(AnimalTmpl.Fodder, 1))
		{
			if (null != m_aiAnimal)
			{
				m_aiAnimal.FeedAnimal();
			}

			gameObject.SendMessage("Msg_OnFeed", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void HarvestAnimal()
	{
		if (null == m_aiAnimal)
		{
			return;
		}

		if (!m_aiAnimal.CanHarvest())
		{
			return;
		}

		MbSceneSystem.MInstance.SendHarvestSceneObjToGW(m_instID);
	}

	/// <summary>
	/// Runs after the harvest request is answered. If the output is an exp item, each unit grants
	/// its Value1 on its own with its own popup event: an OutputNum of 3 with a Value1 of 10 makes
	/// three AddPlayerExp calls of 10. One item-gain event then covers the whole count.
	/// </summary>
	public void OnHarvestAnimal()
	{
		if (CSingleton<CItemSystem>.Instance.AddItem(m_animalTmpl.OutputID, m_animalTmpl.OutputNum))
		{
			m_aiAnimal.Harvest();

			// 添加经验
			CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(m_animalTmpl.OutputID);
			if (null != itemTmpl && (byte)CItemEnum.EItemUseType.IUT_EXP_GAIN == itemTmpl.UseType)
			{
				for (int i = 0; i < m_animalTmpl.OutputNum; ++i)
				{
					CSingleton<CEntitySystem>.Instance.AddPlayerExp(CSingleton<CPlayerManager>.Instance.MainPlayer, itemTmpl.Value1);

					UserEvent.CEntityInfoChange evt = new UserEvent.CEntityInfoChange();
					evt.m_type = UserEvent.CEntityInfoChange.EInfoType.E_EXP;
					evt.m_numChange = itemTmpl.Value1;
					evt.position = transform.position;
					evt.isWorldPos = true;
					CSingleton<CSessionEventManager>.Instance.SendEvent(evt);
				}
			}

			{
				UserEvent.CItemNumAdd evt = new UserEvent.CItemNumAdd();
				evt.m_itemID = m_animalTmpl.OutputID;
				evt.m_numChange = m_animalTmpl.OutputNum;
				evt.position = transform.position;
				evt.isWorldPos = true;
				CSingleton<CSessionEventManager>.Instance.SendEvent(evt);
			}

			// 重新启动移动
			if (null != m_aiAnimalMove)
			{
				m_aiAnimalMove.Resume();
			}
		}
	}

	/// <summary>
	/// Harvestability is read before the panel loads. The remaining time is startTime plus
	/// GrownTime + FruitTime + MatureTime, times acceleration: 60 + 30 + 30 = 120 s at 0.5
	/// acceleration ends 60 s after the start. The end-time text stays empty once that time has
	/// passed.
	/// </summary>
	IEnumerator _DelayedClick()
	{
		yield return new WaitForSeconds(0.1f);

		bool canHarvest = false;
		if (null != m_aiAnimal)
		{
			canHarvest = m_aiAnimal.CanHarvest();
		}
        
		GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.m_Obj2DUIRoot, CUI01Prefab.MUI_LobbySpringIcon);
		if (null == go)
		{
			yield break;
		}

		MbMUILobbySpring clickOption = go.GetComponent<MbMUILobbySpring>();
		if (null == clickOption)
		{
			yield break;
		}

		clickOption.OperateHandler = _cbOnBtnAnimalOperation;

		MbMUILobbySpring.CUIContent content = new MbMUILobbySpring.CUIContent();
		if (canHarvest)
		{
			content.AddChoice((int)MbMUILobbySpring.EMenuType.E_HARVEST, MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_HARVEST), string.Empty);
		}
		else
		{
			string endTimeStr = string.Empty;

			if (null != m_entityData)
			{
				float timeSpan = AnimalTmpl.GrownTime + AnimalTmpl.FruitTime + AnimalTmpl.MatureTime;

				// 应用加速器
				if (null != m_aiAnimal)
				{
					timeSpan *= m_aiAnimal.FSMStateProcessParam.acceleration;
				}

				DateTime endTime = m_entityData.startTime.AddSeconds(timeSpan);
				DateTime nowTime = CServerTime.Now();
				if (endTime > nowTime)
				{
					endTimeStr = CTimeUtil.ToTimeString(endTime);
				}

				PTBuf.ECreatureCate eCate = (PTBuf.ECreatureCate)m_entityData.subType;
				if (eCate == PTBuf.ECreatureCate.E_CREATURE_CATE_ANIMAL)
				{
					// A startTime of DateTime.MinValue means the animal has not been fed, so the
					// menu offers feeding instead of the cooldown.
					if (m_entityData.startTime == DateTime.MinValue)
					{
						content.AddChoice((int)MbMUILobbySpring.EMenuType.E_FEED, MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_FEED), string.Empty);
					}
					else
					{
						content.AddChoice((int)MbMUILobbySpring.EMenuType.E_HARVEST_COOLDOWN, MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_HARVEST_COOLDOWN), endTimeStr);
					}
				}
			}

			content.AddChoice((int)MbMUILobbySpring.EMenuType.E_CARESS, MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_CARESS), string.Empty);

			if (!CGlobalConfig.Instance.IsNetworking)
			{
				content.AddChoice((int)MbMUILobbySpring.EMenuType.E_RAPIDFIN, MbMUILobbySpring.GetMenuSpriteName(MbMUILobbySpring.EMenuType.E_RAPIDFIN), string.Empty);
			}
		}

		clickOption.SetUIContent(content);

		MbUIManager.MInstance.ActiveUIPanel(go, true, null);
	}

	/// <summary>
	/// Only direct children that have a collider are covered. AddMissingComponent avoids duplicate
	/// forwarders on repeat calls, and assigning the delegate replaces any earlier handler.
	/// </summary>
	void _addChildClick()
	{
		for (int i = 0; i < this.transform.childCount; ++i)
		{
			Transform child = this.transform.GetChild(i);
			if (null != child.collider)
			{
				MbChildClick c = NGUITools.AddMissingComponent<MbChildClick>(child.gameObject);
				c.OnClickDele = OnClick;
			}
		}
	}

	void _cbOnBtnAnimalOperation(GameObject target, MbMUILobbySpring.EOperate eOperate, UnityEngine.Object param)
	{
		MbMUILobbySpring.CCBParam cb = (MbMUILobbySpring.CCBParam)param;
		// ReferenceEquals tests for a real null reference, bypassing UnityEngine.Object's
		// overloaded equality.
		if (object.ReferenceEquals(cb, null))
		{
			return;
		}

		switch (eOperate)
		{
			case MbMUILobbySpring.EOperate.EO_ICON_CLICK:
				{
					if (cb.ChoiceTag == (int)MbMUILobbySpring.EMenuType.E_HARVEST)
					{
						HarvestAnimal();
					}
					else if (cb.ChoiceTag == (int)MbMUILobbySpring.EMenuType.E_FEED)
					{
						FeedAnimal();
					}
					else if (cb.ChoiceTag == (int)MbMUILobbySpring.EMenuType.E_RAPIDFIN)
					{
                        if (!CGlobalConfig.Instance.IsNetworking
                            && null != m_aiAnimal)
						{
							// Each press cuts acceleration by 0.1, and once it is below 0.1 by
							// another 0.01. The floor is 0.001: for example 0.04 becomes -0.07 and
							// is then set to 0.001.
							m_aiAnimal.FSMStateProcessParam.acceleration -= 0.1f;
							if (m_aiAnimal.FSMStateProcessParam.acceleration < 0.1f)
							{
								m_aiAnimal.FSMStateProcessParam.acceleration -= 0.01f;
								if (m_aiAnimal.FSMStateProcessParam.acceleration < 0.01f
									&& m_aiAnimal.FSMStateProcessParam.acceleration < 0.001f)
								{
									m_aiAnimal.FSMStateProcessParam.acceleration = 0.001f;
								}
							}
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// Speed 0 selects the idle blend at normal playback. Both animation handlers do nothing if
	/// Awake found no Animator.
	/// </summary>
	public void Msg_PlayAnimWait()
	{
		if (null == m_animatorStateMgr)
		{
			return;
		}

		m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, 0.0f);
		m_animatorStateMgr.StateMgr.currentAnimator.speed = 1.0f;
	}

	public void Msg_PlayAnimWalk(float walkSpeed)
	{
		if (null == m_animatorStateMgr)
		{
			return;
		}

		// Speed drives the walk blend, while playback speed comes from m_walkAnimSpeed.
		m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, walkSpeed);
		m_animatorStateMgr.StateMgr.currentAnimator.speed = m_walkAnimSpeed;
	}
}
