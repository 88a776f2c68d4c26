/*
 * Seeds a test game state the first time DebugInit runs: a main player with fixed attributes, a
 * few stacks of items and a current scene ID. Later calls seed nothing and only re-find the
 * player's GameObject by tag when the stored reference reads as null. _DebugPlayer runs before the
 * other steps so the player is registered and set as current before items are added.
 */
using System;

using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using BrivaNex.Sound;
using GameLogic;

using UnityEngine;

namespace GameLogic
{
	public class CPlayerDebug : CSingleton<CPlayerDebug>
	{
		private bool m_bDebugInit = false;

		public void DebugInit()
		{
			//only for test
			if (m_bDebugInit == false)
			{
				_DebugPlayer();
				_DebugTask();
				_DebugItem();
                _DebugPlanet();
				
				// Set only after seeding, so later calls never add the player or the items a
				// second time.
				m_bDebugInit = true;

                CDebugOut.Log("<Debug System> 调用 CPlayerDebug.DebugInit() 成功！");
			}
			else
			{
				// For a UnityEngine object, == null is also true once the object has been
				// destroyed, as happens to scene objects on a scene load, so the reference is
				// looked up again.
				if (CPlayerManager.Instance.MainPlayer.gameObject == null)
				{
					CPlayerManager.Instance.MainPlayer.gameObject = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
				}
			}
		}
		
		private void _DebugPlayer()
		{
			CPlayer pPlayer = null;
			
			//2.temporarily. create main player
			pPlayer = new CPlayer();
			pPlayer.InstID = 1;
			pPlayer.gameObject = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
			pPlayer.PlayerName = "Happier";
			
			pPlayer.Attribute.Coin = 1000;
			pPlayer.Attribute.Diamond = 0;
			pPlayer.Attribute.Energy = 0;
			pPlayer.Attribute.Exp = 0;
			// Level 3 is the level that COrderTaskGenerator uses to pick the order table row and
			// the sub-task pool.
			pPlayer.Attribute.Level = 3;
			pPlayer.Attribute.BoothNum = 10;
			
			CPlayerManager.Instance.AddPlayer(pPlayer, true);
			CPlayerManager.Instance.CurrentPlayer = pPlayer;
		}

        private void _DebugTask()
        {
        }
		
		private void _DebugItem()
        {
            CPlayer mainPlayer = CPlayerManager.Instance.MainPlayer;


			// Each call passes an item template ID and a count.
			CItemSystem.Instance.AddItem(10001, 1);
			
			CItemSystem.Instance.AddItem(8001, 6);
			CItemSystem.Instance.AddItem(8002, 10);

			CItemSystem.Instance.AddItem(3001, 5);
			CItemSystem.Instance.AddItem(3002, 5);
        }

        private void _DebugPlanet()
        {
            CSceneSystem.Instance.CurrentSceneID = 1;
        }
	}
}
