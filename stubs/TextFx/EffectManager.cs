// Stand-in for the TextFx plug-in: the text-effect component that scene effect data points at.
// No member of it is called.
using UnityEngine;

public class EffectManager : MonoBehaviour
{
}
