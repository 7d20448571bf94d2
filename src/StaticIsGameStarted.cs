/*
 * Shared static flags for game start and tutorial completion state.
 */
using UnityEngine;

public static class StaticIsGameStarted
{
    public static bool isGameStarted = false;
    public static bool isTutorialFinished;
}
