/*
 * Runs a positionAnimation as a chain of hops through a list of monsters, starting 0→1, then 1→2,
 * and so on. Each time a hop ends, OnPositionFxMoveEnd moves the index on. DelayMethod then
 * damages the monster just reached and starts the next hop. After the last monster, the object is
 * destroyed 0.2 s later. dmgList needs at least one entry for each hop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ForceStaffFx : MonoBehaviour
{
    public PositionFxBase positionAnimation;

    private int index;
    private List<Monster> mMonsterList;
    private List<int> dmgList;
    private float totalTime;

    public void StartAnimation(List<Monster> monsters, List<int> dmgList)
    {
        index = 0;
        positionAnimation.bindObject = gameObject;
        mMonsterList = monsters;
        this.dmgList = dmgList;
        totalTime = positionAnimation.totalTime;
        // With fewer than two monsters there is no hop to make.
        if (monsters.Count < 2)
        {
            NGUITools.Destroy(gameObject);
        }
        else
        {
            Move(mMonsterList[0].transform.localPosition,mMonsterList[1].transform.localPosition);
        }
    }

    private void Move(Vector3 start,Vector3 end)
    {        
        positionAnimation.StartPos = start;
        positionAnimation.EndPos = end;
        positionAnimation.StartAnimation();
    }

    private void OnPositionFxMoveEnd()
    {
        index ++;
        StartCoroutine(DelayMethod());
    } 

    IEnumerator DelayMethod()
    {
        // A monster that is inactive or dead is not damaged, but the chain still hops through its
        // position.
        if (mMonsterList[index].gameObject.activeSelf && mMonsterList[index].CheckAlive())
        {
            Monster monster = mMonsterList[index];
            // Damage is indexed by hop. Arriving at monster 2 uses dmgList[1], the second hop.
            int dmg = dmgList[index - 1];
            monster.TakeMagicDamage(dmg, MagicType.eFire, false, true);
        }
        if (index < mMonsterList.Count - 1)
        {
            Move(mMonsterList[index].transform.localPosition, mMonsterList[index + 1].transform.localPosition);
        }else{
            yield return new WaitForSeconds(0.2f);
            NGUITools.Destroy(gameObject);
        }

    } 
}
