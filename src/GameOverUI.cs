/*
 * Runs the end-of-run score screen. Begin finalizes the statistics, shows either a congratulation
 * or a cause-of-death banner, and then starts one count-up coroutine per statistic row plus one
 * for the total score. When the total finishes counting, it stores the score and starts the coin
 * count-up. The coin count-up pays the coins to the hero, sets the static isEnd flag and shows the
 * end button. OnGameOverBtnClick ignores clicks until isEnd is true, then closes the panel and
 * starts a new game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameOverUI : CommonTooltipPanelBase {

    /// <summary>
    /// Fraction added to the coin payout when isCompleted is true; 0.5 turns 90 coins into ceil(90
    /// × 1.5) = 135.
    /// </summary>
    public static float coinBonus = 0f;
    /// <summary>
    /// When true, the coin payout is forced to zero.
    /// </summary>
    public static bool isCoinPunished = false;
    /// <summary>
    /// Enables the coinBonus multiplier; OnGameOverBtnClick clears it again.
    /// </summary>
    public static bool isCompleted = false;

    public UISprite monsterSprite;
    public GameObject killYouObj;//你被怪物杀了的提示obj
    public UILabel killYouTextLabel;//text
    public GameObject congratulationObj;
    public UILabel floorIndex;
    public UILabel heroLvl;
    public UILabel killedNormalMonsterCount;
    public UILabel killedEliteMonsterCount;
    public UILabel killedBossMonsterCount;
    public UILabel usedAuxiliaries;
    public UILabel trapTriggeredCount;
    public UILabel usedProps;
    public UILabel bonusCoins;
    public UILabel scores;
    public GameObject endBtn;

    /// <summary>
    /// When true, Begin shows the congratulation object and hides both death displays.
    /// </summary>
    [HideInInspector]
    public bool isGameOver = false;

    /// <summary>
    /// Parallel lists: entry i of each list describes one statistic row (its label, the count it
    /// shows, the score it contributes). Begin fills all three in the same order.
    /// </summary>
    public List<UILabel> labelsList = new List<UILabel>();
    public List<int> valuesList = new List<int>();
    public List<int> scoresList = new List<int>();

    /// <summary>
    /// Index that each PlayAnim reads as it starts; Begin advances it between launches.
    /// </summary>
    protected int curIndex = 0;
    protected int deltaScores = 0;
    protected int curScores = 0;

    /// <summary>
    /// False while the count-up runs, true once the coins are paid; the end button checks it.
    /// </summary>
    static public bool isEnd = false;

	
    protected void Start() {
        GameData.DataGameOver();
    }

    protected override void Begin() {
        base.Begin();

        Hero hero = Hero.GetInstance();
        DataStatistics.SubTotal();
        DataStatistics.total.finalLvl = hero.level;
        DataStatistics.total.finalFloor = GameData.GetCurrentTask();
        if (isGameOver) {
            killYouTextLabel.gameObject.SetActive(false);
			killYouObj.gameObject.SetActive(false);
            congratulationObj.SetActive(true);
        } else {
            congratulationObj.SetActive(false);
            // Monster and trap deaths show the killer's sprite. Drop, god and event deaths show a
            // localized sentence instead, and the god and event sentences include the scene name.
            // Any other die type leaves both displays as they were.
            switch (GameData.GetHeroDieType()) {
                case HeroDieType.eMonsterAttack:
			            killYouObj.gameObject.SetActive(true);
			            killYouTextLabel.gameObject.SetActive(false);
                        monsterSprite.atlas = GameData.GetHeroDieUIAtlas();
                        monsterSprite.spriteName = GameData.GetHeroDieSpriteName();
                        break;
                case HeroDieType.eTrap:
                        killYouObj.gameObject.SetActive(true);
                        killYouTextLabel.gameObject.SetActive(false);
                        monsterSprite.atlas = GameData.GetHeroDieUIAtlas();
                        monsterSprite.spriteName = GameData.GetHeroDieSpriteName();
                        break;
                case HeroDieType.eDropMode:
                        killYouObj.gameObject.SetActive(false);
                        killYouTextLabel.gameObject.SetActive(true);
                        killYouTextLabel.text = Localization.Get("at_hero_die_by_drop_mode");
                        break;
                case HeroDieType.eGod:
                        killYouObj.gameObject.SetActive(false);
                        killYouTextLabel.gameObject.SetActive(true);
                        killYouTextLabel.text = string.Format(Localization.Get("at_hero_die_by_god"), GameData.GetGodSceneName());
                        break;
                case HeroDieType.eEvent:
                        killYouObj.gameObject.SetActive(false);
                        killYouTextLabel.gameObject.SetActive(true);
                        killYouTextLabel.text = string.Format(Localization.Get("at_hero_die_by_event"), GameData.GetGodSceneName());
                        break;
            }
        }
        floorIndex.text = DataStatistics.total.finalFloor.ToString();
        heroLvl.text = DataStatistics.total.finalLvl.ToString();
        // Rows whose value is zero are never touched by PlayAnim, so they keep this 0.
        killedBossMonsterCount.text = (0).ToString();
        killedEliteMonsterCount.text = (0).ToString();
        killedNormalMonsterCount.text = (0).ToString();
        usedAuxiliaries.text = (0).ToString();
        trapTriggeredCount.text = (0).ToString();
        usedProps.text = (0).ToString();
        scores.text = (0).ToString();
        bonusCoins.text = (0).ToString();

        // Without clearing, a second Begin on this panel would append a second set of rows.
        labelsList.Clear();
        valuesList.Clear();
        scoresList.Clear();

        curIndex = 0;
        deltaScores = 0;
        curScores = 0;

        labelsList.Add(killedNormalMonsterCount);
        valuesList.Add(DataStatistics.total.killNormalMonsterCounts);
        scoresList.Add(DataStatistics.total.killNormalMonsterScores);

        labelsList.Add(killedEliteMonsterCount);
        valuesList.Add(DataStatistics.total.killEliteMonsterCounts);
        scoresList.Add(DataStatistics.total.killEliteMonsterScores);

        labelsList.Add(killedBossMonsterCount);
        valuesList.Add(DataStatistics.total.killBossMonsterCounts);
        scoresList.Add(DataStatistics.total.killBossMonsterScores);

        labelsList.Add(usedAuxiliaries);
        valuesList.Add(DataStatistics.total.usedAuxiliaries);
        // Auxiliaries score 3 points each and props 5 each, computed here instead of read from the
        // statistics.
        scoresList.Add(DataStatistics.total.usedAuxiliaries * 3);

        labelsList.Add(trapTriggeredCount);
        valuesList.Add(DataStatistics.total.trapCounts);
        scoresList.Add(DataStatistics.total.trapScores);

        labelsList.Add(usedProps);
        valuesList.Add(DataStatistics.total.usedProps);
        scoresList.Add(DataStatistics.total.usedProps * 5);

        isEnd = false;
        curIndex = 0;
        // StartCoroutine runs PlayAnim synchronously up to its first yield. Each coroutine
        // therefore reads its index before curIndex++ moves on, and all rows then count up in
        // parallel.
        while (curIndex < valuesList.Count) {
            StartCoroutine(PlayAnim());
            curIndex++;
        }

        int total = 0;
        for (int i = 0; i < scoresList.Count; i++) {
            total += scoresList[i];
        }
        // The total count-up starts alongside the row animations, not after them.
        StartCoroutine(PlayTotalAnim(total));
    }

    /// <summary>
    /// Larger totals count in bigger increments so long counts take fewer frames: 49 counts by 1,
    /// 50 by 2, 200 by 5, 500 by 10, 1000 by 30, and 5000 or more by 100.
    /// </summary>
    protected int GenerateStep(int total) {
        int step = 1;
        if (total >= 50) {
            step = 2;
        }
        if (total >= 200) {
            step = 5;
        }
        if (total >= 500) {
            step = 10;
        }
        if (total >= 1000) {
            step = 30;
        }
        if (total >= 5000) {
            step = 100;
        }

        return step;
    }

    protected IEnumerator PlayAnim() {
        int oTotalValue = valuesList[curIndex];

        int totalValue = oTotalValue;
        UILabel localLabel = labelsList[curIndex];
        // Only non-zero rows take the short wait; zero rows skip both the wait and the loop.
        if (totalValue > 0) {
            yield return new WaitForSeconds(0.001f);
        }
        int step = GenerateStep(totalValue);

        int curValue = 0;
        // The loop advances one step per frame, and the last step adds only the remainder so the
        // label ends exactly on the value. For 137 with step 2, the label reads 2, 4, … 136 over
        // 68 frames, then 137.
        while (totalValue > 0) {
            if (totalValue < step) {
                curValue += totalValue;
            } else {
                curValue += step;
            }
            totalValue -= step;
            localLabel.text = curValue.ToString();

            Singleton2Mono<AudioManager>.GetInstance().PlayScoreChange();
            yield return 0;
        }


        yield return 0;
    }

    protected IEnumerator PlayTotalAnim(int total)
    {
        Debug.Log("index => " + curIndex);

        int step = GenerateStep(total);
        // Uses the same stepping as PlayAnim, accumulating into curScores, which Begin reset to 0.
        while (total > 0)
        {
            if (total < step)
            {
                curScores += total;
            }
            else
            {
                curScores += step;
            }
            total -= step;
            scores.text = curScores.ToString();

            Singleton2Mono<AudioManager>.GetInstance().PlayScoreChange();
            yield return 0;
        }

        // The final score goes into GameData first because PlayCoinsAnim reads it from there.
        GameData.curGridCount = curScores;
        StartCoroutine(PlayCoinsAnim());


        yield return 0;
    }

    protected IEnumerator PlayCoinsAnim() {
        Hero hero = Hero.GetInstance();
        // Coins are score/100 times (30 minus the current task), rounded up: a score of 450 at
        // task 10 gives ceil(4.5 × 20) = 90.
        int total = Mathf.CeilToInt(GameData.curGridCount / 100f * (30 - GameData.GetCurrentTask()));
        if (isCompleted) {
            total = Mathf.CeilToInt(total * (1 + coinBonus));
        }
        // Applied after the bonus, so a punishment overrides completion.
        if (isCoinPunished) {
            total = 0;
        }
        // Keeps the full amount, since the loop below uses up total.
        int oTotal = total;
        int step = GenerateStep(oTotal);
        
        int curValue = 0;
        while (total > 0) {
            if (total < step) {
                curValue += total;
            } else {
                curValue += step;
            }
            total -= step;
            bonusCoins.text = curValue.ToString();

            Singleton2Mono<AudioManager>.GetInstance().PlayScoreChange();
            yield return 0;
        }

        // Coins are paid only after the count-up finishes, and the user data update follows.
        hero.ChangeGoldCoins(oTotal);
        //更新人物数据
        GameData.curUserProp.updateInstanceMy();
        // From here the end button is visible and clicks on it are accepted.
        isEnd = true;
        Singleton2Mono<AudioManager>.GetInstance().PlayCalculateScoreEnd();
        endBtn.SetActive(true);
        yield return 0;
    }

    /// <summary>
    /// Overridden with no body, so a background click does nothing on this panel.
    /// </summary>
    public override void OnBgMaskClick() {
    }

    public void OnGameOverBtnClick() {
        // Clicks during the count-up are ignored.
        if (!isEnd) {
            return;
        }

        Hero hero = Hero.GetInstance();
        gameObject.SetActive(false);
        CommonTooltip.Instance.ShowGameOver(false, false);
        // Only the completion flag is cleared; isCoinPunished and coinBonus keep their values.
        isCompleted = false;
        hero.CreateNewGame();
        MainScene.firstToSelectHeroView = true;
    }
}
