using UnityEngine;

public class MapSelect : MonoBehaviour
{
    /// <summary>
    /// Use this for initialization.
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update is called once per frame.
    /// </summary>
    void Update()
    {
    }
}
