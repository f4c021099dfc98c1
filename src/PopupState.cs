/*
 * Names the possible popup states, with None as the default.
 */
using UnityEngine;
using MadLevelManager;
using UnityEngine.UI;

/// <summary>
/// Int-backed, so values run from None = 0 through Paused = 4.
/// </summary>
public enum PopupState : int {None, Welcome, GameOver, ConfirmExit, Paused};
