/*
 * Declares a parameterless callback delegate and three small integer enums for touch phases, touch
 * modes and game states.
 */
using UnityEngine;

public delegate void DelegateFunction();

public enum LORVEVIK_TouchState : int
{
	KeyDown = 0,
	KeyMove = 1,
	KeyUp = 2,

}


public enum LORVEVIK_TouchMode : int
{
	GameNone = 0,
	GameRun = 1,
	GamePause = 2,
	GameAll = 3,
}

public enum LORVEVIK_GameState : int
{
	GameNothing = 0,
	GameRunning = 1,
	GamePauseing = 2,
	GameAllthing = 3,
}
