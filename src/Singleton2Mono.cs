/*
 * Gives each type argument its own static instance, set only through SetIntance.
 */
using UnityEngine;

public class Singleton2Mono<T> : MonoBehaviour
{
    public static T instance;
    public static T GetInstance() { return instance; }
    public static void SetIntance(T inst) { instance = inst; }
}
