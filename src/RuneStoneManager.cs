/*
 * Handles rune stone drops from monsters and the player's star stock. DropByMonster picks a drop
 * table by the monster's level type and rolls one number against weighted bands; on a hit, it
 * spawns a rune stone object on the monster's grid cell. The Gain and Cost methods change counts
 * in GameData.userStarsList by main type and subtype, picking subtypes 1 to 4 at random.
 * CheckHasSpecialStar turns the stock into a quest condition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class RuneStoneManager : MonoBehaviour 
{
    public static bool DropByMonster(MonsterBase monster)
    {
        RSAttribute rsAttr = null;
        // Level types other than normal, elite and boss leave rsAttr null, which means no drop.
        switch (monster.monsterLvlType)
        {
            case MonsterLevelType.eNormal:
                rsAttr = RSAttribute.GetById(GameData.curSceneMonster.rsId);
                break;
            case MonsterLevelType.eElite:
                rsAttr = RSAttribute.GetById(GameData.curSceneMonster.eliteRsId);
                break;
            case MonsterLevelType.eBoss:
                // Boss sub-monsters leave rsAttr null and so never drop.
                if (!monster.isBossSubMonster)
                {
                    rsAttr = RSAttribute.GetById(GameData.curSceneMonster.bossRsId);
                }
                break;
        }
        return DropByMonster(monster, rsAttr);
    }
	
	protected static bool DropByMonster(MonsterBase monster, RSAttribute rsAttr)
	{
		if (rsAttr != null)
        {
            // The no-drop weight is part of the total, so part of the range gives nothing. For
            // example, weights 10, 20, 10, 5 and 55 sum to 100, giving bands of 0 to 0.1 for
            // fragment, 0.1 to 0.3 for copper, 0.3 to 0.4 for silver and 0.4 to 0.45 for gold. A
            // roll of 0.35 gives silver, while 0.7 lands in no band and leaves type as eUnknow.
            int sum = rsAttr.rsChipDropBase + rsAttr.rsCopperDropBase + rsAttr.rsSliverDropBase + rsAttr.rsGoldDropBase + rsAttr.rsNodropBase;
            SceneStarType type = SceneStarType.eUnknow;
            SceneStarSubType subType = SceneStarSubType.eUnknow;

            float randValue = UnityEngine.Random.Range(0f, 1f);
            float start = 0f;
            float end = rsAttr.rsChipDropBase * 1f / sum;

            if (CommonUtils.InRange(randValue, start, end))
            {
                type = SceneStarType.eFragment;
            }
            else
            {
                start = end;
                end = rsAttr.rsCopperDropBase * 1F / sum + start;
                if (CommonUtils.InRange(randValue, start, end))
                {
                    type = SceneStarType.eCopper;
                    // Random.Range with int bounds excludes 5, so copper, silver and gold get a
                    // subtype from 1 to 4, while fragments keep eUnknow.
                    subType = (SceneStarSubType)UnityEngine.Random.Range(1, 5);
                }
                else
                {
                    start = end;
                    end = rsAttr.rsSliverDropBase * 1F / sum + start;

                    if (CommonUtils.InRange(randValue, start, end))
                    {
                        type = SceneStarType.eSilver;
                        subType = (SceneStarSubType)UnityEngine.Random.Range(1, 5);
                    }
                    else
                    {
                        start = end;
                        end = rsAttr.rsGoldDropBase * 1F / sum + start;

                        if (CommonUtils.InRange(randValue, start, end))
                        {
                            type = SceneStarType.eGold;
                            subType = (SceneStarSubType)UnityEngine.Random.Range(1, 5);
                        }
                    }
                }
            }

            // A roll past the gold band falls in the no-drop share and returns false.
            if (type != SceneStarType.eUnknow)
            {
                DropRuneStone(monster, type, subType);
                return true;
            }


        }
        return false;
	}

    public static void DropRuneStone(MonsterBase monster, SceneStarType type, SceneStarSubType subType)
    {
       
        // The monster's matrix position is cut to whole cells for the placement and the name, but
        // the raw value is what gets stored and marked occupied.
        int destX = (int)monster.MatrixPos.x;
        int destY = (int)monster.MatrixPos.y;
        
        // 放置随机出现道具
        GameObject starPrefab = Resources.Load(GameData.GetBattlePath("rune_stone"), typeof(GameObject)) as GameObject;

        GameObject obj = UnityEngine.Object.Instantiate(starPrefab) as GameObject;
        obj.name = "runestone_" + destX.ToString() + destY.ToString();
        obj.transform.parent = GameData.GetSceneElement("battleLayer2").gameObject.transform;
        obj.transform.localPosition = GridBase.MatrixFit(destX, destY, 0);
        obj.transform.localScale = Vector3.one;

        RuneStoneMono runeStoneComp = obj.GetComponent<RuneStoneMono>();
        runeStoneComp.matrixPos = monster.MatrixPos;
        runeStoneComp.isInScene = true;
        runeStoneComp.type = type;
        runeStoneComp.subType = subType;

        GridBase.SetOccupancyGrid(monster.MatrixPos, GridOccupancyType.eOccupancyAlone);

    }

    public static void CheckHasSpecialStar()
    {
        // Fragments do not count here; any copper, silver or gold star sets the condition.
        if (UserStarsAttribute.GetStarNumsByMainType(GameData.userStarsList, SceneStarType.eCopper) > 0
            || UserStarsAttribute.GetStarNumsByMainType(GameData.userStarsList, SceneStarType.eSilver) > 0
            || UserStarsAttribute.GetStarNumsByMainType(GameData.userStarsList, SceneStarType.eGold) > 0
            )
        {
            GameData.evcList[QuestEventCondType.eHasRuneStone] = true;
        }
        else
        {
            GameData.evcList[QuestEventCondType.eHasRuneStone] = false;
        }
    }

    public static void GainStarBySubType(SceneStarType type, SceneStarSubType subType, int num = 1)
    {
        UserStarsAttribute starAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, type, subType);
        // An unknown pair of type and subtype is ignored.
        if (starAttr != null)
        {
            starAttr.starNums += num;
            starAttr.UpdateData();            
        }
    }

    public static void GainStarByMainType(SceneStarType type, int num = 1)
    {
        for (int i = 0; i < num; i++)
        {
            // Each star rolls its own subtype, so num 3 can land in up to three different
            // subtypes.
            SceneStarSubType subType = (SceneStarSubType)UnityEngine.Random.Range(1, 5);
            GainStarBySubType(type, subType, 1);
        }
    }

    public static void GainStarRandom(int num = 1)
    {
        for (int i = 0; i < num; i++)
        {
            float rand = UnityEngine.Random.Range(0f, 1f);
            // Gives gold below 0.15, silver from 0.15 up to 0.45, and copper from 0.45 up, which
            // is about 15, 30 and 55 percent.
            if (rand < 0.15f)
            {
                GainStarByMainType(SceneStarType.eGold, 1);
            }
            else if (rand >= 0.15f && rand < 0.45f)
            {
                GainStarByMainType(SceneStarType.eSilver, 1);
            }
            else
            {
                GainStarByMainType(SceneStarType.eCopper, 1);
            }
        }
    }

    public static bool CostStarBySubType(SceneStarType type, SceneStarSubType subType, int sum)
    {
        UserStarsAttribute starAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, type, subType);
        // This is all or nothing: with 2 stars and a sum of 3, nothing is taken and false is
        // returned. Unlike the gain path there is no null check, so the pair is expected to exist
        // in the list.
        if (starAttr.starNums >= sum)
        {
            starAttr.starNums -= sum;
            starAttr.UpdateData();
            return true;
        }
        return false;
    }

    public static void CostStarRandom(int num = 1)
    {
        List<RandomHolder> list = new List<RandomHolder>();
        for (int i = 0; i < num; i++)
        {
            // The candidates are rebuilt every round because the previous round may have emptied a
            // pile. Each non-empty pair of type and subtype is equally likely, whatever its count,
            // and once every pile is empty the remaining rounds do nothing.
            list.Clear();
            for (int j = 1; j < 5; j++)
            {
                SceneStarType type = (SceneStarType)j;
                for (int k = 1; k < 5; k++)
                {
                    SceneStarSubType subType = (SceneStarSubType)k;
                    int canPickNum = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, type, subType);
                    if (canPickNum > 0)
                    {
                        RandomHolder rh = new RandomHolder();
                        rh.type = type;
                        rh.subType = subType;
                        rh.starNum = 1;
                        list.Add(rh);
                    }
                }
            }
            if (list.Count > 0)
            {
                int rand = UnityEngine.Random.Range(0, list.Count);
                RandomHolder rh = list[rand];
                CostStarBySubType(rh.type, rh.subType, rh.starNum);
            }
        }

    }

    public static void CostStarByMainType(SceneStarType type, int num = 1)
    {
        List<RandomHolder> list = new List<RandomHolder>();
        for (int i = 0; i < num; i++)
        {
            list.Clear();
            // Works like CostStarRandom, but only over the subtypes of the given main type.
            for (int k = 1; k < 5; k++)
            {
                SceneStarSubType subType = (SceneStarSubType)k;
                int canPickNum = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, type, subType);
                if (canPickNum > 0)
                {
                    RandomHolder rh = new RandomHolder();
                    rh.type = type;
                    rh.subType = subType;
                    rh.starNum = 1;
                    list.Add(rh);
                }
            }
            if (list.Count > 0)
            {
                int rand = UnityEngine.Random.Range(0, list.Count);
                RandomHolder rh = list[rand];
                CostStarBySubType(rh.type, rh.subType, rh.starNum);
            }
        }
    }

    public static void CostRuneStoneStarByMainType(SceneStarType main1, SceneStarType main2, int num = 1)
    {
        // Converts stars: num random stars of main1 are taken one at a time, then num stars of
        // main2 are added with random subtypes.
        CostStarByMainType(main1, num);
        GainStarByMainType(main2, num);
    }


    /// <summary>
    /// One candidate pile for the random cost methods; starNum is the amount to take from it, and
    /// it is set to 1 here.
    /// </summary>
    class RandomHolder
    {
        public SceneStarType type;
        public SceneStarSubType subType;
        public int starNum;
    }


}
