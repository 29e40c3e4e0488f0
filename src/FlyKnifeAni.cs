using UnityEngine;

public class FlyKnifeAni : MonoBehaviour
{
    public AudioClip startClip;
    public AudioClip endClip;

    [HideInInspector]
    public Monster monster;

    private void Start()
    {
        if (startClip != null)
        {
            AudioManager.GetInstance().PlaySoundFx(startClip, 1f, false);
        }
    }
    public void OnMoveToEnd()
    {
        // Deals the monster's full attrHpMax as a displayed hit, after forcing the hurt state. The
        // monster must be assigned before the move ends.
        monster.SetBehaviorState(ActorDebuffState.eForceBeHurted, true);
        monster.UnderAttackShow(monster.attrHpMax, false, false);
        if (endClip != null)
        {
            AudioManager.GetInstance().PlaySoundFx(endClip, 1f, false);
        }
        NGUITools.Destroy(gameObject);
    }
}
