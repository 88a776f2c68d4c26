/*
 * Fishing test: after a rod is picked from the backpack that the player's click menu opens,
 * presses on land and on water decide whether a hook is cast, and the player's control flag stays
 * off while the hook is out, until it times out or the hook is clicked.
 */
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class FishingTests
	{
		/// <summary>
		/// A full click at a world point: the button is down for one 0.05 s step and up for the
		/// next.
		/// </summary>
		static void PressAt(Vector3 world)
		{
			Input.SetMousePosition(Camera.main.WorldToScreenPoint(world));
			Input.SetMouseButton(0, true);
			EngineHost.Step(0.05f);
			Input.SetMouseButton(0, false);
			EngineHost.Step(0.05f);
		}

		[Fact]
		public void RodFromTheClickMenuCastsOnWaterAndComesBack()
		{
			PlanetWorld.Build();
			// About 10 from the centre (6.5² + 7.6² = 100.01).
			PlanetWorld.Player.transform.position = new Vector3(0f, 6.5f, -7.6f);     // on the shore
			Camera.main.transform.position = new Vector3(0f, 11f, -13f);
			Camera.main.transform.LookAt(Vector3.zero);
			PlanetWorld.Click(PlanetWorld.Player);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_BUILDING);
			MbUIBackPack01 bag = Object.FindObjectOfType<MbUIBackPack01>();
			UICamera.Notify(bag.m_ObjPlantListRoot.transform.Find("MUI_BackPack01_Item_10001").gameObject, "OnClick", null);
			EngineHost.Step(0.05f);
			Assert.NotNull(PlanetWorld.Player.GetComponent<MbFishingCtrl>());

			// z = 6.6 is north of z = -6, so land; the water press below at z = -9.2 is south of
			// it.
			PressAt(new Vector3(0f, 7.5f, 6.6f));          // land: nothing
			Assert.Null(Object.FindObjectOfType<MbFishingHook>());
			PressAt(new Vector3(0f, 4f, -9.2f));           // water
			MbFishingHook hook = Object.FindObjectOfType<MbFishingHook>();
			Assert.NotNull(hook);
			Assert.False(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER));
			// 9 s in, still short of the 10 s the hook stays out.
			Frames.Seconds(9f, 0.1f);
			Assert.False(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER));
			Frames.Seconds(2f, 0.1f);                // 10 s and the way back
			Assert.True(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER));
			Assert.False(hook.gameObject.activeInHierarchy && hook.enabled);

			PressAt(new Vector3(0f, 4f, -9.2f));
			hook = Object.FindObjectOfType<MbFishingHook>();
			UICamera.Notify(hook.gameObject, "OnClick", null);   // a click on the hook ends it at once
			Frames.Seconds(1f, 0.1f);
			Assert.True(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER));
		}
	}
}
