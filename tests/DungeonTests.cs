using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// The dungeon's core jobs: a floor, its cells, the fight, skills, props, loot, treasure, the exit.
public class DungeonTests
{
    readonly ITestOutputHelper output;
    public DungeonTests(ITestOutputHelper output) { this.output = output; }

    void Dump()
    {
        foreach (Exception e in EngineLoop.exceptions)
            output.WriteLine(string.Join("\n", e.ToString().Split('\n').Take(12)));
    }

    // Floor 1 from the main menu's start button, as a player starts a run once the tutorial has
    // been shown.
    static Hero EnterFloor1()
    {
        UnityEngine.Random.seed = 7;
        Game.Start("main");
        GameData.IsForceShwoedTutorialScene = true;
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        Game.Wait(3);
        return Hero.GetInstance();
    }

    static MaskGrid MaskAt(Vector2 matrixPos)
    {
        return GameData.maskGridList.First(m => m.MatrixPos.Equals(matrixPos));
    }

    static void Open(MaskGrid mask)
    {
        mask.OnLeftClick();
        Game.Wait(1);
    }

    // Opens cells from the entry on, a monster's cell first where one is open to a click, until
    // a monster shows.
    static Monster RevealMonster()
    {
        if (MaskAt(GameData.entryMatrixPos).gameObject.activeSelf) Open(MaskAt(GameData.entryMatrixPos));
        for (int i = 0; i < 40 && GameData.visiableMonsterList.Count == 0; i++)
        {
            Open(GameData.maskGridList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock)
                .OrderByDescending(m => m.bindType == MaskGridBindType.eMonster).First());
        }
        return (Monster)GameData.visiableMonsterList[0];
    }

    // Sets an actor's base attributes and rebuilds its current ones at full life.
    static void Set(Actor actor, Action<ActorAttribute> change)
    {
        change(actor.baseAttr);
        actor.UpdateAttrAndUI(true, true);
    }

    // One blow of the hero at the monster, which answers; the monster's loss of life.
    static int Blow(Monster monster)
    {
        int hp = monster.curState.hp;
        monster.OnLeftClick();
        Game.Wait(2);
        return hp - monster.curState.hp;
    }

    [Fact]
    public void StartFloorLaysTheGridWithMasksMonstersObjectsEntryAndExit()
    {
        EnterFloor1();
        Dump();
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(1, GameData.GetCurrentTask());
        Assert.Equal(GameMacro.rows * GameMacro.columns, GameData.maskGridList.Count);
        Assert.Equal(GridState.eUnblock, MaskAt(GameData.entryMatrixPos).gridState);
        MaskGrid exit = MaskAt(GameData.portalPoint);
        Assert.Equal(MaskGridBindType.eDoor, exit.bindType);
        Assert.False(exit.bindObject.activeSelf);
        Assert.NotNull(exit.bindObject.GetComponent<Portal>());
        Assert.NotEmpty(GameData.monsterList);
        foreach (Monster monster in GameData.monsterList)
        {
            Assert.Equal(MaskGridBindType.eMonster, MaskAt(monster.MatrixPos).bindType);
            Assert.False(monster.gameObject.activeSelf);
        }
        Assert.Contains(GameData.maskGridList, m => m.bindType == MaskGridBindType.eTrap || m.bindType == MaskGridBindType.eTerrain || m.bindType == MaskGridBindType.eAuxiliary);
        Assert.NotNull(GameData.dmsAttribute);
        // A prop drop rolls over the pool's weights, counted once however often the props load.
        Assert.Equal(GameData.propMap.Values.Where(p => p.isInDropPool).Sum(p => p.dropBase), PropPool.randomRatioAdd);
        Assert.Equal(1, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curLvl);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void OpenCellRevealsWhatItHolds()
    {
        EnterFloor1();
        MaskGrid entry = MaskAt(GameData.entryMatrixPos);
        Open(entry);
        Assert.False(entry.gameObject.activeSelf);
        Assert.Contains(entry.MatrixPos, GameData.openedGridList);
        // The cells around the entry can be opened now.
        Assert.Contains(GameData.maskGridList, m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock);

        Monster monster = RevealMonster();
        MaskGrid cell = MaskAt(monster.MatrixPos);
        Assert.False(cell.gameObject.activeSelf);
        Assert.True(monster.gameObject.activeSelf);
        Assert.Contains(monster.MatrixPos, GameData.openedGridList);
        Dump();
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AttackMonsterItAnswersThenDiesForExperienceLevelAndGold()
    {
        Hero hero = EnterFloor1();
        Monster monster = RevealMonster();
        // Certain blows: no dodge, block, critical or armour on either side; the monster
        // outlives the first blow.
        Set(monster, a => { a.hp = 100; a.damage = 20; a.extAttr.hitRate = 2; a.extAttr.dodgeRate = 0; a.extAttr.blkRate = 0; a.extAttr.criticalAtkRate = 0; a.extAttr.armor = 0; });
        Set(hero, a => { a.extAttr.dodgeRate = 0; a.extAttr.blkRate = 0; a.extAttr.criticalAtkRate = 0; });
        hero.curArmor = monster.curArmor = 0;
        int heroHp = hero.hp, monsterHp = monster.curState.hp;
        monster.OnLeftClick();
        Game.Wait(2);
        Dump();
        Assert.True(hero.LastAttackDmg > 0);
        Assert.Equal(monsterHp - hero.LastAttackDmg, monster.curState.hp);
        Assert.Equal(heroHp - 20, hero.hp);

        // The kill gives the experience that the factory set from the data (give_exp 0.1 of its
        // level's max_exp), here what the hero lacks for level 2 (100), and drops its treasure:
        // the seed rolls the bag of 10 gold of its class (1), picked up with a click.
        Assert.Equal(Mathf.RoundToInt(0.1f * HeroDatabase.GetMaxExpByLevel(monster.level)), monster.giveExp);
        hero.AddExp(100 - (int)monster.giveExp);
        int gold = GameData.curUserProp.goldCoins, points = hero.attrPoints;
        Assert.Equal(1, hero.level);
        UnityEngine.Random.seed = 5;
        for (int i = 0; i < 10 && monster.state != ActorState.eDied; i++)
        {
            monster.OnLeftClick();
            Game.Wait(2);
        }
        Assert.Equal(100, hero.exp);
        Assert.Equal(2, hero.level);
        Assert.Equal(points + 2, hero.attrPoints);
        Assert.False(monster.gameObject.activeSelf);
        GameObject.Find(TreasureBoxMainGame.GetTreasureObjName((int)monster.MatrixPos.x, (int)monster.MatrixPos.y)).GetComponent<TreasureBoxMainGame>().OnLeftClick();
        Game.Wait(3);
        Dump();
        Assert.Equal(gold + 10, GameData.curUserProp.goldCoins);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void FightRulesArmourDodgeBlockAndCriticalShapeTheBlow()
    {
        Hero hero = EnterFloor1();
        Monster monster = RevealMonster();
        EquipAttribute weapon = (EquipAttribute)hero.equipList[(int)EquipSlot.eMainHand];
        weapon.minATK = weapon.maxATK;
        // The hero dodges every answer; the monster outlives every blow.
        Set(hero, a => { a.extAttr.criticalAtkRate = 0; a.extAttr.dodgeRate = 5; });
        Set(monster, a => { a.hp = 1000; a.extAttr.dodgeRate = 0; a.extAttr.blkRate = 0; a.extAttr.criticalAtkRate = 0; });
        monster.curArmor = 0;
        int plain = Blow(monster);
        Assert.True(plain > 10);
        Assert.Equal(200, hero.hp);

        monster.curArmor = 10;
        Assert.Equal(plain - 10, Blow(monster));
        Assert.Equal(0, monster.curArmor);

        Set(monster, a => a.extAttr.dodgeRate = 5);
        Assert.Equal(0, Blow(monster));

        // Block is capped at 75 %: the seed gives a roll under it.
        Set(monster, a => { a.extAttr.dodgeRate = 0; a.extAttr.blkRate = 1; });
        UnityEngine.Random.seed = 1;
        Assert.Equal(0, Blow(monster));

        Set(monster, a => a.extAttr.blkRate = 0);
        Set(hero, a => a.extAttr.criticalAtkRate = 1);
        Assert.Equal(Mathf.CeilToInt(1.5f * plain), Blow(monster));
        Assert.True(hero.curState.isCritical);

        // A magic blow loses the monster's resist share once.
        Set(hero, a => a.extAttr.criticalAtkRate = 0);
        weapon.attackMode = AttackMode.eMagicAttack;
        Set(monster, a => a.extAttr.resistRate = 0.5f);
        Assert.Equal(Mathf.CeilToInt(0.5f * plain), Blow(monster));

        // A remote monster of poison answers with the fire ball tinted green; the fire ball
        // itself keeps its colour.
        UISprite fireBall = ((GameObject)Resources.Load(GameData.GetAnimationStr("fireball_ani"))).GetComponent<UISprite>();
        Color colour = fireBall.color;
        monster.rangeMode = AttackRange.eRemote;
        monster.attackMode = AttackMode.eMagicAttack;
        monster.magicType = MagicType.ePoison;
        Blow(monster);
        Assert.Equal(colour, fireBall.color);
        Dump();
        Assert.Empty(EngineLoop.exceptions);
    }

    // Opens the first cell that can be opened and holds no monster: a round passes.
    static void NextRound()
    {
        Open(GameData.maskGridList.First(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock && m.bindType != MaskGridBindType.eMonster));
    }

    [Fact]
    public void CastSkillByKeyOnAMonsterSpendsManaAndItsStunWearsOff()
    {
        Hero hero = EnterFloor1();
        Monster monster = RevealMonster();
        SkillBase stun = Game.Find<SkillUI>("skill_1").skill;
        int mp = hero.mp;

        // In a build that reads keys (a player's build ignores them), key 1 picks the skill's
        // target; a click beside the monsters gives it up.
        DevelopmentInfo.buildType = BuildType.eTesting;
        Input.QueueKey(KeyCode.Alpha1);
        EngineLoop.Step();
        Assert.NotNull(SkillUI.GetSelectedSkill());
        GameData.GetUiLayerDirSkill().maskSprite.GetComponent<DirectionalSkillLayerMask>().gameObject.SendMessage("OnClick");
        Assert.Null(SkillUI.GetSelectedSkill());

        Input.QueueKey(KeyCode.Alpha1);
        EngineLoop.Step();
        monster.OnLeftClick();
        Game.Wait(1);
        Assert.Equal(mp - stun.attr.mpCost, hero.mp);
        Assert.True(monster.HasBehaviorState(ActorDebuffState.eStun));
        Assert.Equal(monster.attrHpMax, monster.curState.hp);

        // Stun lasts one round after the one it starts in.
        NextRound();
        Assert.False(monster.HasBehaviorState(ActorDebuffState.eStun));
        Dump();
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void CastSelfSkillItsBuffCoolsDownAndWearsOff()
    {
        Hero hero = EnterFloor1();
        Open(MaskAt(GameData.entryMatrixPos));
        // A level 3 hero has a second skill slot, here with Battle Roar (+18 % life).
        hero.level = 3;
        SkillUI.RefreshSkillBarStatus();
        SkillUI.EquipSkillOnNullSlot(HeroSkillTemplete.GetSkillByType(SkillType.eBattleRoar), true);
        SkillUI roar = Game.Find<SkillUI>("skill_2");
        int mp = hero.mp, life = hero.attrHpMax;

        roar.OnClick();
        Assert.Equal(mp - roar.skill.attr.mpCost, hero.mp);
        // While it works, it can't be cast again.
        roar.OnClick();
        Assert.Equal(mp - roar.skill.attr.mpCost, hero.mp);

        // It takes effect in the next round and lasts its 3 rounds.
        for (int round = 1; round <= 3; round++)
        {
            NextRound();
            Assert.Equal(Mathf.CeilToInt(life * (1 + 0.18f)), hero.attrHpMax);
        }
        NextRound();
        Assert.Equal(life, hero.attrHpMax);
        roar.OnClick();
        Assert.Equal(mp - 2 * roar.skill.attr.mpCost, hero.mp);
        Dump();
        Assert.Empty(EngineLoop.exceptions);
    }

    // Opens cells, monster cells last, and beats the monsters in the way, until done.
    static void Explore(Func<bool> done)
    {
        for (int i = 0; i < 120 && !done(); i++)
        {
            MaskGrid next = GameData.maskGridList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock)
                .OrderBy(m => m.bindType == MaskGridBindType.eMonster).FirstOrDefault();
            Monster foe = GameData.visiableMonsterList.OfType<Monster>().FirstOrDefault(m => m.state != ActorState.eDied);
            if (foe != null && (next == null || next.bindType == MaskGridBindType.eMonster))
            {
                foe.curState.hp = 1;
                foe.OnLeftClick();
                Game.Wait(2);
            }
            else if (next != null)
            {
                Open(next);
            }
        }
    }

    [Fact]
    public void ExitFloorThroughALockedDoorCostsAKeyAndBuildsTheNextFloor()
    {
        Hero hero = EnterFloor1();
        MaskGrid exitCell = MaskAt(GameData.portalPoint);
        Explore(() => !exitCell.gameObject.activeSelf);
        Portal portal = exitCell.bindObject.GetComponent<Portal>();
        Assert.True(portal.gameObject.activeSelf);

        portal.isLocked = true;
        GameData.KeyCount = 0;
        portal.OnLeftClick();
        Assert.True(portal.isLocked);
        Assert.Equal(Localization.Get("at_not_enough_key"), Game.Find<UILabel>("toast/label").text);
        GameData.KeyCount = 1;
        portal.OnLeftClick();
        Assert.False(portal.isLocked);
        Assert.Equal(0, GameData.KeyCount);

        int exp = hero.exp;
        portal.OnLeftClick();
        Game.Wait(3);
        Dump();
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(2, GameData.GetCurrentTask());
        Assert.Equal(2, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curLvl);
        Assert.Equal(GameMacro.rows * GameMacro.columns, GameData.maskGridList.Count);
        Assert.True(MaskAt(GameData.entryMatrixPos).gameObject.activeSelf);
        Assert.Same(hero, Hero.GetInstance());
        Assert.Equal(exp, hero.exp);
        Assert.Empty(EngineLoop.exceptions);
    }

    static PropUI Slot(int index)
    {
        return PropUIManager.propPanelList[index].GetComponent<PropUI>();
    }

    [Fact]
    public void UsePropsByKeyOnAMonsterTurnedIntoLifeOrThrownAway()
    {
        Hero hero = EnterFloor1();
        Monster monster = RevealMonster();
        // A full magic bottle pays the props' soul; the bar holds a little blood bottle (heals
        // 10) and a hammer (stuns a monster).
        MagicBltUI.IncreaseValToMax();
        int soul = MagicBltUI.MagicVal();
        Assert.True(PropUIManager.SetPropPanel(PropItem.GetPropAttrByType(PropType.eLittleBloodBottle), 0));
        Assert.True(PropUIManager.SetPropPanel(PropItem.GetPropAttrByType(PropType.eHammer), 0));

        hero.curState.hp = 100;
        // Key Q, in a build that reads keys, uses the first prop.
        DevelopmentInfo.buildType = BuildType.eTesting;
        Input.QueueKey(KeyCode.Q);
        EngineLoop.Step();
        Assert.Equal(110, hero.hp);
        Assert.Equal(soul - 1, MagicBltUI.MagicVal());
        Assert.False(Slot(0).gameObject.activeSelf);

        Slot(1).OnClick();
        monster.OnLeftClick();
        Game.Wait(1);
        Assert.True(monster.HasBehaviorState(ActorDebuffState.eStun));
        Assert.Equal(monster.attrHpMax, monster.curState.hp);
        Assert.False(Slot(1).gameObject.activeSelf);

        // A prop turned into life, and one thrown away from its tooltip.
        PropAttribute bottle = PropItem.GetPropAttrByType(PropType.eBigBloodBottle);
        PropUIManager.SetPropPanel(bottle, 0);
        CommonTooltipTurn turn = GameObject.CreateSceneRoot<CommonTooltipTurn>();
        turn.Begin(Slot(0));
        turn.OnHpTransferClick();
        Assert.Equal(30, bottle.transferHP);
        Assert.Equal(140, hero.hp);
        Assert.False(Slot(0).gameObject.activeSelf);
        PropUIManager.SetPropPanel(bottle, 0);
        CommonTooltip.Instance.ShowPropTip(true, bottle, 0, 1);
        CommonTooltip.Instance.propPanel.OnThrowBtnClick();
        Assert.False(Slot(0).gameObject.activeSelf);

        // The life balancer swaps the shares of life: the hero, at a tenth, gains what the
        // monster, at full life, loses.
        Assert.True(PropUIManager.SetPropPanel(PropItem.GetPropAttrByType(PropType.eExchangeHpRate), 0));
        hero.curState.hp = hero.attrHpMax / 10;
        Slot(0).OnClick();
        monster.OnLeftClick();
        Game.Wait(1);
        Assert.True(hero.attrHpPercent > 0.9f);
        Assert.True(monster.attrHpPercent < 0.2f);
        Dump();
        Assert.Empty(EngineLoop.exceptions);
    }

    static void Kill(Monster monster)
    {
        monster.curState.hp = 1;
        for (int i = 0; i < 10 && monster.state != ActorState.eDied; i++)
        {
            monster.OnLeftClick();
            Game.Wait(2);
        }
    }

    [Fact]
    public void PickUpLootKeyPropBloodAndRuneStone()
    {
        Hero hero = EnterFloor1();
        // The floor's prop and blood rates made certain: an empty cell opened holds a prop (this
        // floor's little blood bottle), a kill leaves blood.
        GameMacro.PROPS_DROP_RATE = 1;
        GameData.dmsAttribute.bloodVialProb = 1;
        Open(MaskAt(GameData.entryMatrixPos));
        MaskGrid empty = GameData.maskGridList.First(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock && m.bindType == MaskGridBindType.eUnknow);
        Open(empty);
        PropItem prop = GameData.GetSceneElement("battleLayer2").GetComponentsInChildren<PropItem>().Single(p => p.matrixPos == empty.MatrixPos);
        prop.OnLeftClick();
        Assert.False(prop.gameObject.activeSelf);
        Assert.Equal(PropType.eLittleBloodBottle, Slot(0).propType);
        Assert.True(Slot(0).gameObject.activeSelf);

        // The monster carries the floor's key (as ElementsFactory.GenerateKeys gives it): its death
        // drops the key, its blood and a rune stone (the seed rolls a fragment from rs_templete).
        Monster monster = RevealMonster();
        monster.isHasKey = true;
        GameData.KeyCount = 0;
        UnityEngine.Random.seed = 2;
        Kill(monster);
        int x = (int)monster.MatrixPos.x, y = (int)monster.MatrixPos.y;
        Key key = GameObject.Find(Key.GetKeyObjName(x, y)).GetComponent<Key>();
        key.OnLeftClick();
        Assert.Equal(1, GameData.KeyCount);
        Assert.False(key.gameObject.activeSelf);

        hero.curState.hp = 100;
        GameObject.Find(BloodItem.GetBloodObjName(x, y)).GetComponent<BloodItem>().OnLeftClick();
        Game.Wait(3);
        Assert.True(hero.hp > 100);

        RuneStoneMono rune = GameObject.Find(RuneStoneMono.GetRuneStoneObjName(x, y)).GetComponent<RuneStoneMono>();
        int stars = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, rune.type, rune.subType);
        rune.OnLeftClick();
        Assert.Equal(stars + 1, UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, rune.type, rune.subType));
        Game.Wait(1);
        Dump();
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void OpenTreasureBoxTakeAnItemOrTakeAll()
    {
        Hero hero = EnterFloor1();
        Monster monster = RevealMonster();
        // The seed rolls a rare axe from the elite's treasure class (2); from a level 3 monster it
        // gets affixes (prefixes and suffixes of level 2 and below).
        monster.tcId = 2;
        monster.level = 3;
        UnityEngine.Random.seed = 163;
        Kill(monster);
        TreasureBoxMainGame box = GameObject.Find(TreasureBoxMainGame.GetTreasureObjName((int)monster.MatrixPos.x, (int)monster.MatrixPos.y)).GetComponent<TreasureBoxMainGame>();
        EquipAttribute sword = box.attr.equipList.Single();
        Assert.Equal(EquipQuality.eRare, sword.quality);
        Assert.NotEmpty(sword.prefixList.Cast<object>().Concat(sword.suffixList.Cast<object>()));

        // The box's window lists the drop in its grid; the tips that opened on the way are closed
        // first.
        foreach (CommonTooltipPanelBase tip in CommonTooltipPanelBase.list.ToArray()) tip.UnShow();
        box.OnLeftClick();
        Game.Wait(1);
        Assert.Same(box, CommonTooltip.Instance.treasureBox.mTreasureBoxScript);
        GameObject.Find("treasure_equip_0").SendMessage("OnClick");
        Game.Wait(1);
        Assert.True(hero.equipList.Contains(sword) || hero.itemList.Contains(sword));
        Assert.False(box);

        // The floor's own box (ElementsFactory.GenerateTreasureBox) shows when its cell opens and is
        // emptied with "take all"; the seed rolls a rare sword from treasure class 2, named from the
        // weapon name random table: an adjective and the name of its sub type.
        MaskGrid boxCell = GameData.maskGridList.First(m => m.bindObject != null && m.bindObject.GetComponents<TreasureBoxMainGame>().Length > 0);
        TreasureBoxMainGame floorBox = boxCell.bindObject.GetComponent<TreasureBoxMainGame>();
        floorBox.attr = new TreasureBoxAttr();
        TreasureManager.ClearCache();
        UnityEngine.Random.seed = 227;
        TreasureManager.GenerateTreasure(1, 2, floorBox.attr);
        EquipAttribute second = floorBox.attr.equipList.Single();
        Assert.Matches("^(锋利的|古老的|诅咒的|闪耀的)剑$", second.name);
        Assert.Matches("^(Keen|Ancient|Cursed|Shining) Sword$", second.nameEn);
        boxCell.OnlyOpenGrid();
        Assert.True(floorBox.gameObject.activeSelf);
        floorBox.OnLeftClick();
        Game.Wait(1);
        GameObject.Find("takeAllBtn").SendMessage("OnClick");
        Game.Wait(1);
        Dump();
        Assert.True(hero.equipList.Contains(second) || hero.itemList.Contains(second));
        Assert.False(floorBox);
        Assert.Empty(EngineLoop.exceptions);
    }
}
