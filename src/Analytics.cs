/*
 * Analytics entry points: a Countly handle left null, and empty Init, Play and Die.
 */
using UnityEngine;

public class Analytics
{
    public static Countly countly = null;

    public static void Init()
    {
    }
    public static void Play()
    {
    }

    public static void Die()
    {
    }
}
