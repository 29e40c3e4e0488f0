/*
 * Serializable holder that stores only the chosen game mode.
 */
using System;

[Serializable]
public class GameStashInfo
{
    public GameMode gameMode;
}
