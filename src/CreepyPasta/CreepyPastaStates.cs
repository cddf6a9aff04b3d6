/*
 * Static flags and counters shared by the level scripts. Because they are static they persist
 * across scene loads. lvl_menu and lvl_house are scene indices passed to Load.
 */
using UnityEngine;

public static class CreepyPastaStates {

	public static bool unlocked = false;
	public static bool deadman = false;
	public static int menustate = 0;
	public static int gamestate = 0;
	public static int doors = 0;
	
	public static int stateunlocked = 0;
	
	public static int lvl_menu = 10;
	public static int lvl_house = 11;
}
