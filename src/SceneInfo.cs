/*
 * Pairs a scene object with its SceneStack and SceneType.
 */
using UnityEngine;

public class SceneInfo {
    public SceneStack stack;
    public GameObject scene;
    public SceneType type;
}
