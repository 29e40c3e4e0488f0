/*
 * Waits delay seconds after Start, then asks SkillFxManager to remove the ice effect at the
 * parent's local position. The object must have a parent transform.
 */
using UnityEngine;
using System.Collections;

public class IceNPCDelayFunction : MonoBehaviour {

    public float delay;
	
    void Start()
    {
        StartCoroutine(DelayFunction());
    }

    IEnumerator DelayFunction()
    {
        yield return new WaitForSeconds(delay);
        SkillFxManager.DestroyIceFx(gameObject.transform.parent.localPosition);
    }
}
