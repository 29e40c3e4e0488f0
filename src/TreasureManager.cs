/*
 * Rolls loot into a TreasureBoxAttr from treasure-class tables. GenerateTreasure makes weighted
 * picks, recursing into sub-tables, and sends equipment picks to DropEquip and gold picks to
 * DropGold. The static counters dropItemNums and dropMagicNums are reset only by a top-level call,
 * the one without a parent table, so they count across a whole generation, nested calls included.
 * dropEquipRecordList keeps "itemId_quality" keys across calls until ClearCache runs, which stops
 * the same item dropping twice at one quality. DropEquip picks a quality from monster level, table
 * bases and hero magic find, and the CalculateEquipName overloads then roll affixes and names. The
 * public list helpers convert clones of the current equipment list to a requested quality.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TreasureManager : MonoBehaviour { 
    private const float equipTCProb = 0.5f; 

    /// <summary>
    /// Counts drops added during one top-level GenerateTreasure, nested sub-table calls included;
    /// it is compared against picks to stop generation.
    /// </summary>
    protected static int dropItemNums = 0;
    /// <summary>
    /// Counts rare items from DropEquip's rare branch in one generation; that branch needs this to
    /// be below 1.
    /// </summary>
    protected static int dropMagicNums = 0;
    /// <summary>
    /// 掉落品质重复武器记录集合
    /// 装备id_品质
    /// </summary>
    protected static List<string> dropEquipRecordList = new List<string>();

    /// <summary>
    /// 清空缓存
    /// </summary>
    public static void ClearCache() {
        // Only the duplicate record is cleared here; GenerateTreasure resets the two counters
        // itself.
        dropEquipRecordList.Clear();
    } 
    
    public static void GenerateTreasure(int monLevel, int tcId, TreasureBoxAttr boxAttr, 
                                        TreasureClassAttribute parentTC = null) { 
        // Only the top-level call resets the counters, so nested sub-table calls keep adding to
        // the same totals.
        if(parentTC == null) { 
            dropItemNums = 0; 
            dropMagicNums = 0; 
        } 
         
        TreasureClassAttribute tc = DataFactory.GetTreasureClassById(tcId); 
        if(tc != null) { 
            if(parentTC != null) { 
                // A nested table takes its parent's pick count and quality bases, overwriting them
                // on the object returned by DataFactory.
                tc.picks = parentTC.picks; 
                tc.magicBase = parentTC.magicBase; 
                tc.rareBase = parentTC.rareBase; 
                tc.uniqueBase = parentTC.uniqueBase; 
            } 
             
            // Stops once the shared count has reached picks, which also cuts a nested table short
            // when the parent already has enough.
            if(tc.picks <= dropItemNums) { 
                return;
            } 
             
            // Total weight is the no-drop weight plus every item weight; each weight divided by
            // this total gives that outcome's share of [0,1].
            int itemListTotalDrop = tc.nodropBase; 
             
            for(int i = 0; i < tc.itemList.Count; i++) { 
                TCItem tcitem = tc.itemList[i];     
                itemListTotalDrop += tcitem.itemProb; 
            } 
              
            // Example: nodropBase 100 with item weights 100 and 200 gives a total of 400, a
            // no-drop rate of 0.25, and item intervals (0.25,0.5] and (0.5,1].
            float noDropRate = (float)(tc.nodropBase * 1.0f) / itemListTotalDrop; 
            Debug.Log("no drop rate => " + noDropRate); 
             
            for(int i = 0; i < tc.picks; i++) { 
                float prob = 0; 
                float range = UnityEngine.Random.Range(0.0f, 1.0f); 
                 
                // A roll inside the no-drop share uses up this pick with nothing dropped.
                if(range <= noDropRate && noDropRate != 0.0f) {   
                    continue; 
                } 
                 
                // 若该专辑nodropRate为0，且random得到的值也为0，这种情况需将该值修改
                if(noDropRate == 0.0f && range == 0) {
                    // A zero roll would fit no interval, because each interval needs range > prob.
                    range = UnityEngine.Random.Range(0.1f, 1.0f); 
                }
                
                prob += noDropRate; 
                for(int j = 0; j < tc.itemList.Count; j++) { 
                    TCItem tcitem = tc.itemList[j]; 
                    float itemProb = (float)(tcitem.itemProb * 1.0f) / itemListTotalDrop; 
                    float newProb = prob + itemProb; 
                     
                    // Clamps float rounding so the last interval ends at exactly 1.
                    if(newProb > 1) { 
                        newProb = 1; 
                    } 
           
                    // Continuing the example, a roll of 0.6 misses item 0, which sets prob to 0.5,
                    // and lands in item 1; only a missed item advances prob.
                    if(range > prob && range <= newProb) { 
                        bool flag = true; 
                        switch(tcitem.itemType) { 
                            case TcItemType.eEquip : { 
                                // A successful equipment drop returns from the whole call, so no
                                // more picks are made at this level; a failed one moves on to the
                                // next item, whose interval starts at the same prob.
                                if(DropEquip(tc, tcitem, monLevel, boxAttr)) { 
                                    dropItemNums++; 
                                    return;
                                } else {
                                    continue;   
                                }
                            } 
                             
                            case TcItemType.eSubTc : { 
                                // Recurses with this table as parent; the nested call adds its
                                // drops to the shared counters, then this pick ends.
                                GenerateTreasure(monLevel, tcitem.itemId, boxAttr, tc); 
                                break; 
                            } 
                             
                            case TcItemType.eGold : { 
                                DropGold(tcitem, boxAttr); 
                                dropItemNums++; 
                                break; 
                            } 
                            default : { 
                                // For other types flag stays false, so later items are tested from
                                // the same prob.
                                flag = false; 
                                break; 
                            } 
                        } 
                         
                        if(flag) { 
                            break; 
                        } 
                    } else { 
                        prob = newProb; 
                    } 
                } 
            } 
            
            if(parentTC != null) {
                Debug.Log("drop item nums = " + dropItemNums);
            }
        } 
    } 
     
    public static void GenerateTreasure(MonsterBase mon, int tcId, TreasureBoxAttr boxAttr, 
                                        TreasureClassAttribute parentTC = null) { 
        // Token coins are copied only when positive, so a monster with none leaves the box's value
        // as it was.
        if(mon.tokenCoins > 0) {
            boxAttr.tokenCoins = mon.tokenCoins;   
        }
        GenerateTreasure(mon.level, tcId, boxAttr, parentTC);
    } 
     
    /// <summary>
    /// 掉落装备处理
    /// </summary>
    /// <returns>成功生成返回true， 否则返回false</returns> 
    protected static bool DropEquip(TreasureClassAttribute tc, TCItem tcItem, int monLevel, TreasureBoxAttr boxAttr) { 
        // Changes a DeepClone of the template entry, and fixes minimum and maximum defence to the
        // single value from GetDEF.
        EquipAttribute equipInfo = (EquipAttribute)((EquipAttribute)(GameData.equipTypeMap[tcItem.itemId])).DeepClone();
        
        equipInfo.minDEF = equipInfo.maxDEF = equipInfo.GetDEF();
         
        // Example: monLevel 10 and qualityLevel 5 give dropLevel 8, so baseUnique is 392*128 =
        // 50176, baseRare 96*128 = 12288 and baseMagic about 31.33*128 ≈ 4011. A higher level
        // relative to the item shrinks each base and raises each chance.
        float dropLevel = monLevel - equipInfo.qualityLevel + 3;  
     
        float baseUnique = (400.0f - dropLevel / 1) * 128; 
        float baseRare = (100.0f - dropLevel / 2) * 128; 
        float baseMagic = (34.0f - dropLevel / 3) * 128; 
         
        // Table bases are out of 1024: a tc.magicBase of 512 halves magicBase, and 1024 brings it
        // to zero.
        float uniqueBase = baseUnique * (1 - tc.uniqueBase / 1024f); 
        float rareBase = baseRare * (1 - tc.rareBase / 1024f); 
        float magicBase = baseMagic * (1 - tc.magicBase / 1024f); 

        //计算随机性
        Hero hero = Hero.GetInstance();
        float standardDev = 0;
        float qualityStandardDev = 0;

        // Magic find only shrinks the bases; the curves below damp its effect on unique and rare,
        // while magic uses it directly.
        float levelAvg = hero.magicFind;
        // Spread grows linearly below 10, then flattens toward 250 for unique and 600 for rare;
        // example levelAvg 250 gives 125 for unique.
        if (levelAvg < 10) {
            standardDev = qualityStandardDev = levelAvg;
        } else {
            standardDev = levelAvg * 250 / (levelAvg + 250);
            qualityStandardDev = levelAvg * 600 / (levelAvg + 600);
        }
        
        // Example magicFind 100: unique is multiplied by 100/171.4 ≈ 0.58, rare by 100/185.7 ≈
        // 0.54, and magic by 0.5.
        uniqueBase *= 100 / (100 + standardDev);
        rareBase *= 100 / (100 + qualityStandardDev);
        magicBase *= 100 / (100 + levelAvg);
        
        //随机噢
        rareBase = UnityEngine.Random.Range(0, rareBase);
        magicBase = UnityEngine.Random.Range(0, magicBase);
        uniqueBase = UnityEngine.Random.Range(0, uniqueBase);

        // Keys join item id and quality, so the same item can still drop at another quality.
        string uniqueKeyStr = tcItem.itemId.ToString() + "_unique"; 
        string rareStr = tcItem.itemId.ToString() + "_rare"; 
        string magicKeyStr = tcItem.itemId.ToString() + "_magic";
        string normalKeyStr = tcItem.itemId.ToString() + "_normal"; 
        
        bool flag = true; 
        // Qualities are tried from unique down to normal, and the first whose roll and record
        // allow it wins.
        if(uniqueBase < 128 && !dropEquipRecordList.Contains(uniqueKeyStr)) {
            // The unique version comes from EquipBaseAttribute rather than the clone and brings
            // its own affix lists; the single-argument CalculateEquipName rolls their values.
            EquipAttribute cacheAttr = EquipBaseAttribute.GetEquipAttributeById(equipInfo.id);
            //只有当前怪物等级大于武器限制等级才能掉落下一级品质
            if(monLevel > cacheAttr.qualityLevel) {
                equipInfo = cacheAttr;
                equipInfo.quality = EquipQuality.eUnique;
                // 随机名称
                CalculateEquipName(ref equipInfo);
                dropEquipRecordList.Add(uniqueKeyStr);
            } else {
                // When the monster is not above the item's quality level, a unique roll gives a
                // rare item recorded under the rare key; this path does not raise dropMagicNums.
                equipInfo.quality = EquipQuality.eRare;
                CalculateEquipName(ref equipInfo, monLevel);
                dropEquipRecordList.Add(rareStr);
            }
        } else if(rareBase < 128 && !dropEquipRecordList.Contains(rareStr) && dropMagicNums < 1) { 
            equipInfo.quality = EquipQuality.eRare; 
            CalculateEquipName(ref equipInfo, monLevel); 
            dropEquipRecordList.Add(rareStr); 
            dropMagicNums++; 
        } else if(magicBase < 128 && !dropEquipRecordList.Contains(magicKeyStr)) { 
            equipInfo.quality = EquipQuality.eMagic; 
            CalculateEquipName(ref equipInfo, monLevel); 
            dropEquipRecordList.Add(magicKeyStr); 
        } else { 
            // A normal item has no affixes; a second normal drop of the same id is refused, so
            // DropEquip returns false.
            if(!dropEquipRecordList.Contains(normalKeyStr)) {
                dropEquipRecordList.Add(normalKeyStr);
            } else {
                flag = false;   
            }
        } 
         
        if(flag) {
            // Magic-attack equipment without an element gets one from eFire through eThunder
            // inclusive; int Random.Range excludes its max, hence +1.
            if(equipInfo.attackMode == AttackMode.eMagicAttack && equipInfo.magicType == MagicType.eUnknow) {
                equipInfo.magicType = (MagicType )UnityEngine.Random.Range((int)MagicType.eFire, ((int)MagicType.eThunder) + 1);
            }
            
            boxAttr.equipList.Add(equipInfo);
            PrintEquipInfo(equipInfo); 
            return true;
        }
        return false;
    } 
     
    /// <summary>
    /// 单独DEBUG使用方法，打印丢出的装备基本信息
    /// </summary>
    protected static void PrintEquipInfo(EquipAttribute equipInfo) {
        Debug.Log("drop equip info => name : " + equipInfo.name + ", quality : " + equipInfo.quality.ToString());
        string output = "prefix list => " + equipInfo.prefixList.Count;
        foreach(EquipPrefixAttribute prefix in equipInfo.prefixList) {
            output += " " + prefix.affixName;
        }
        Debug.Log(output);
        output = "suffix list => " + equipInfo.suffixList.Count;
        foreach(EquipSuffixAttribute suffix in equipInfo.suffixList) {
            output += " " + suffix.affixName;
        }
        Debug.Log(output);
    }

    /// <summary>
    /// 计算武器名称
    /// </summary>
    protected static void CalculateEquipName(ref EquipAttribute equipInfo,int monLevel) {
        // 计算品质等级
        int maxLvlRight = 5;
        // The affix level is capped at 5. With monLevel 8 and qualityLevel 2, lvlMax is 5; 5 is
        // not below 5-1, so the level is 2*5-5 = 5. With monLevel 2 and qualityLevel 2 it is
        // (int)(2-1) = 1.
        int lvlMin = monLevel > maxLvlRight ? maxLvlRight : monLevel;
        int lvlMax = lvlMin > equipInfo.qualityLevel ? lvlMin : equipInfo.qualityLevel;
        
        int aveLvl = 0;
        if (lvlMax < maxLvlRight - equipInfo.qualityLevel / 2.0) {
            aveLvl = (int)(lvlMax - equipInfo.qualityLevel / 2.0);
        } else {
            aveLvl = 2 * lvlMax - maxLvlRight;
        }

        aveLvl = aveLvl > maxLvlRight ? maxLvlRight : aveLvl;
        // 获取随机出的词缀列表
        List<EquipPrefixAttribute> prefixList = EquipDatabase.GetPrefixListFromTempleteFor(aveLvl, equipInfo);
        List<EquipSuffixAttribute> suffixList = EquipDatabase.GetSuffixListFromTempleteFor(aveLvl, equipInfo);
        // 如果是魔法，随机选择词缀
        if (equipInfo.quality == EquipQuality.eMagic) {
            SetEquipMagicName(ref equipInfo, prefixList, suffixList);
        }

        // 如果是稀有，调用稀有的词缀接口
        if (equipInfo.quality == EquipQuality.eRare) {
            SetEquipRareName(ref equipInfo, prefixList, suffixList);
        }
    }
    /// <summary>
    /// 随机效果值
    /// </summary>
    protected static float RandomEffectVal(ref float min, ref float max) {
        float retVal = 0f;

        // A non-positive min or a reversed range returns 0 and leaves both fields as they were.
        if (min <= 0 || max < min) {
            return retVal;
        }

        // Ranges from 1 upward roll an integer that can equal max, because int Random.Range
        // excludes its upper bound: min 3, max 7 rolls 3 to 7. Ranges below 1 roll a float. A
        // range that spans 1, such as 0.5 to 2, matches neither branch and gives 0.
        if (min >= 1 && max >= min) {
            retVal = UnityEngine.Random.Range((int)min, (int)(max+1));
        } else if(max < 1 && min <= max) {
            retVal = UnityEngine.Random.Range(min, max);
        }

        Debug.Log("effect val => " + retVal);
        // Collapses the affix's own range to the rolled value, so later reads see one fixed
        // number.
        min = max = retVal;
        return retVal;
    }

    /// <summary>
    /// 设置魔法装备的名称
    /// </summary>
    protected static void SetEquipMagicName(ref EquipAttribute equipInfo, List<EquipPrefixAttribute> prefixList, List<EquipSuffixAttribute> suffixList) {
        // 如果前缀和后缀都没有了，就不增加词缀
        if (suffixList == null && prefixList == null) {
            Debug.Log("Equip affix list all none!"); 
            return; 
        }

        // Two empty lists end here; one null list with the other empty passes these checks but
        // adds nothing below.
        if (suffixList != null && prefixList != null && prefixList.Count == 0 && suffixList.Count == 0) {
            Debug.Log("Equip affix list all none!");
            return;
        }

        // About half the time one suffix is added, a quarter of the time one prefix, and a quarter
        // both. When the preferred list is empty, the single-affix cases fall back to the other
        // list.
        float range = UnityEngine.Random.Range(0.0f, 1.0f);
        if (range <= 0.5f) {
            if (suffixList != null && suffixList.Count > 0) {
                AddMagicSuffix(ref equipInfo, suffixList);
            } else if (prefixList != null && prefixList.Count > 0) {
                AddMagicPrefix(ref equipInfo, prefixList);
            }
        } else if (range > 0.5f && range <= 0.75f) {
            if (prefixList != null && prefixList.Count > 0) {
                AddMagicPrefix(ref equipInfo, prefixList);
            } else if (suffixList != null && suffixList.Count > 0) {
                AddMagicSuffix(ref equipInfo, suffixList);
            }
        } else if (range > 0.75f && range <= 1f) {
            if (suffixList != null && suffixList.Count > 0) {
                AddMagicSuffix(ref equipInfo, suffixList);
            }
            if (prefixList != null && prefixList.Count > 0) {
                AddMagicPrefix(ref equipInfo, prefixList);
            }
        }
    }

    /// <summary>
    /// 随机选取一个前缀加到魔法装备上
    /// </summary>
    protected static void AddMagicPrefix(ref EquipAttribute equipInfo, List<EquipPrefixAttribute> prefixList) {
        int randomIndex = UnityEngine.Random.Range(0, prefixList.Count);
        EquipPrefixAttribute prefix = prefixList[randomIndex];
        // 计算数值
        RandomEffectVal(ref prefix.minVal, ref prefix.maxVal);
        // The Chinese name is joined with no space; the English prefix goes before the base name
        // with a space.
        equipInfo.name = prefix.affixName + equipInfo.name;
        equipInfo.nameEn = prefix.affixNameEn + " " + equipInfo.nameEn;
        equipInfo.prefixList.Add(prefix);
    }

    /// <summary>
    /// 随机选取一个后缀加到魔法装备上
    /// </summary>
    protected static void AddMagicSuffix(ref EquipAttribute equipInfo, List<EquipSuffixAttribute> suffixList) {
        int randomIndex = UnityEngine.Random.Range(0, suffixList.Count);
        EquipSuffixAttribute suffix = suffixList[randomIndex];
        // 计算数值
        RandomEffectVal(ref suffix.minVal, ref suffix.maxVal);
        // Suffix text also goes before the Chinese name, while the English suffix goes after the
        // name.
        equipInfo.name = suffix.affixName + equipInfo.name;
        equipInfo.nameEn = equipInfo.nameEn + " " + suffix.affixNameEn;
        equipInfo.suffixList.Add(suffix);
    }

    /// <summary>
    /// 设置稀有装备的名称
    /// </summary>
    protected static void SetEquipRareName(ref EquipAttribute equipInfo, List<EquipPrefixAttribute> prefixList, List<EquipSuffixAttribute> suffixList) {
        // 随机增加两个词条
        for (int i = 0; i < 2; i++) {
            // 随机增加一个后缀
            if (suffixList != null && suffixList.Count > 0) {
                // Two rounds add up to two suffixes and two prefixes. Each chosen affix is
                // removed, then RemoveAffixList drops the rest of its type, so the second round
                // picks a different type.
                int randomIndex = UnityEngine.Random.Range(0, suffixList.Count);
                EquipSuffixAttribute suffix = suffixList[randomIndex];
                // 计算数值
                RandomEffectVal(ref suffix.minVal, ref suffix.maxVal);
                equipInfo.suffixList.Add(suffix);
                suffixList.RemoveAt(randomIndex);

                // 移除随机出的词缀
                RemoveAffixList(ref suffixList, (int)suffix.type);   
            }
            // 随机增加一个前缀
            if (prefixList != null && prefixList.Count > 0) {
                int randomIndex = UnityEngine.Random.Range(0, prefixList.Count);
                EquipPrefixAttribute prefix = prefixList[randomIndex];
                // 计算数值
                RandomEffectVal(ref prefix.minVal, ref prefix.maxVal);
                equipInfo.prefixList.Add(prefix);
                prefixList.RemoveAt(randomIndex);

                RemoveAffixList(ref prefixList, (int)prefix.type);
            }
        }

        // 从武器名随机表中获取形容词 和 武器名
        ArrayList tmpList;
        // The rare name replaces the base name: element 0 of each random list builds the Chinese
        // name, element 1 the English one.
        tmpList = EquipDatabase.GetRandomEquipShortName(1);
        ArrayList popNameList = EquipDatabase.GetEquipData(equipInfo.subType, 1);
        if (tmpList != null && tmpList.Count > 0 && popNameList != null && popNameList.Count > 0) {
            equipInfo.name = tmpList[0].ToString() + popNameList[0].ToString();
            equipInfo.nameEn = tmpList[1].ToString() + " " + popNameList[1].ToString();
        }
    }

    /// <summary>
    /// 随机设置每个词缀的值
    /// </summary>
    protected static void CalculateEquipName(ref EquipAttribute equipInfo) {
        // Used for unique items, which already carry their affixes; each affix range is rolled and
        // fixed.
        foreach (EquipPrefixAttribute prefix in equipInfo.prefixList) {
            RandomEffectVal(ref prefix.minVal, ref prefix.maxVal); 
        } 
         
        foreach (EquipSuffixAttribute suffix in equipInfo.suffixList) { 
            RandomEffectVal(ref suffix.minVal, ref suffix.maxVal); 
        } 
    }

    /// <summary>
    /// remove list中值为type的词缀
    /// </summary>
    protected static void RemoveAffixList(ref List<EquipPrefixAttribute> list, int type) {
        // Stepping i back after RemoveAt rechecks the element that shifted into slot i, so
        // adjacent matches are all removed.
        for (int i = 0; i < list.Count; i++) {
            EquipPrefixAttribute tmp = list[i];
            if ((int)tmp.type == type) {
                list.RemoveAt(i);
                i--;
            }
        }
    }

    protected static void RemoveAffixList(ref List<EquipSuffixAttribute> list, int type) {
        for (int i = 0; i < list.Count; i++) {
            EquipSuffixAttribute tmp = list[i];
            if ((int)tmp.type == type) {
                list.RemoveAt(i);
                i--;
            }
        }
    }

    public static void DropGold(TCItem tcItem, TreasureBoxAttr boxAttr) { 
        int gold = DataFactory.GetGoldBagPriceById(tcItem.itemId);

        // 随英雄道具影响 - 世界渴望
        if (GoldIncAffix.coinIncRate != 0) {
            // Example: gold 50 with coinIncRate 0.25 gives ceil(62.5) = 63.
            gold = Mathf.CeilToInt((1 + GoldIncAffix.coinIncRate) * gold);
        }
        // Adds to the box's running coin total, so several gold picks accumulate.
        boxAttr.coinNum += gold;
    } 

    public static int DropRandomCoins() {
        // A roll in (0, 0.5] pays 1 to 99, since int Random.Range excludes 100; any other roll
        // pays 0.
        float range = UnityEngine.Random.Range(0.0f, 1.0f);  
        if(range > 0 && range <= 0.5f) { 
            return UnityEngine.Random.Range(1, 100); 
        } 
         
        return 0; 
    } 

    /// <summary>
    /// 根据品质转化武器
    /// </summary>
    public static void TurnToEquipByQuality(ref EquipAttribute attr, EquipQuality quality, int monLevel) {
        attr.quality = quality;

        // Unique and normal qualities only get the label; magic and rare also get rolled affixes
        // and names.
        if (quality == EquipQuality.eMagic || quality == EquipQuality.eRare) {
            CalculateEquipName(ref attr, monLevel);
        }
        
        if (attr.attackMode == AttackMode.eMagicAttack && attr.magicType == MagicType.eUnknow) {
            attr.magicType = (MagicType)UnityEngine.Random.Range((int)MagicType.eFire, ((int)MagicType.eThunder) + 1);
        }
    }

    /// <summary>
    /// 获取指定品质的所有相同等级武器
    /// </summary>
    /// <param name="quality"></param>
    public static List<EquipAttribute> GetAllEquipList(EquipQuality quality) {
        List<EquipAttribute> equipList = new List<EquipAttribute>();
        foreach (EquipAttribute tmpAttr in GameData.curEquipList) {
            EquipAttribute newAttr = (EquipAttribute)tmpAttr.DeepClone();
            // Each clone is converted at the current scene monster's max level.
            TurnToEquipByQuality(ref newAttr, quality, GameData.curSceneMonster.maxLvl);

            equipList.Add(newAttr);
        }

        return equipList;
    }

    /// <summary>
    /// 随机从所有武器列表中取出等于 “數量”的单位
    /// </summary>
    /// <param name="quality">随机列表品质</param>
    /// <param name="quantity">列表单位数量</param>
    public static List<EquipAttribute> GetRandomList(EquipQuality quality, int quantity = 1) {
        List<EquipAttribute> retList = new List<EquipAttribute>();
        // Level 2 is used when no scene monster is set.
        int tmpMin = 2;
        if(GameData.curSceneMonster!=null)
        {
            tmpMin = GameData.curSceneMonster.maxLvl;
        }
        List<EquipAttribute> allList = new List<EquipAttribute>();
        allList.AddRange(GameData.curEquipList);
        // Removes Count minus quantity random entries, which leaves quantity items in their
        // original order, or every item when the list is shorter; 10 items with quantity 3 loses
        // 7.
        int tmpQuan = allList.Count - quantity;
        if(tmpQuan < 0) tmpQuan = 0;
        // 删除 （总数-quantity=0） 个单位
        for (int i = 0; i < tmpQuan; i++) {
            allList.RemoveAt(UnityEngine.Random.Range(0, allList.Count));
        }
        // 根据剩余的武器填充列表
        foreach (EquipAttribute tmpAttr in allList) {
            EquipAttribute newAttr = (EquipAttribute)tmpAttr.DeepClone();
            TurnToEquipByQuality(ref newAttr, quality, tmpMin);
            newAttr.isEnSetToNormal = false;
            retList.Add(newAttr);
        }
        return retList;
    }
} 
