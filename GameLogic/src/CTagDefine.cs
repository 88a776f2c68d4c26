/*
 * Tag strings; MbLobbyConfig assigns the terrain pair and CGlobalConfig tests the player and
 * object tags.
 */
using UnityEngine;

public class CTagDefine
{
	public static string TAG_Player = "Player";
	public static string TAG_Nonplayer = "Nonplayer";
    public static string TAG_Terrain = "Terrain";
    public static string TAG_TerrainRef = "TerrainRef";
    public static string TAG_Planet = "Planet";
    public static string TAG_PlanetObject = "PlanetObject";
}
