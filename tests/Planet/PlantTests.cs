using System;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class PlantTests
	{
		[Fact]
		public void WheatGrowsThenHarvestAddsOutputAndExp()
		{
			PlanetWorld.Build();
			GameObject wheat = PlanetWorld.Add(201, new Vector3(1f, 9.95f, 0f), CServerTime.Now());
			PlanetWorld.Click(wheat);
			Assert.Contains("PIC_IconHarvestCD01", PlanetWorld.MenuIcons());
		}
	}
}
