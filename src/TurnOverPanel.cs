/*
 * Builds and runs a timed memory-match board. Start lays out row×col cards as shuffled pairs of
 * sprite names, and each card gets a reference back to this panel. Update counts leftTime down and
 * closes with a failure toast at zero. Cards call AddCompleteCount on each match; when every pair
 * is done it pays rewardCoins and closes. If originSpriteList is empty, Start returns before
 * setting started, so there are no cards and no countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurnOverPanel : MonoBehaviour {
	public UILabel leftTimeLabel;
	public UIPanel panel;

	public int row = 6;
	public int col = 6;
	public float width = 50;
	public float height = 50;
	private int pair = 0;
	private int completePair = 0;
	public float leftTime = 100;
	private int rewardCoins;
	public bool started = false;

	public List<TurnOverCard> cards = new List<TurnOverCard>();	//存储所有卡片，下标为卡片编号
	public List<Texture2D> originSpriteList = new List<Texture2D>();
	public List<TurnOverCard> selectedCards = new List<TurnOverCard>();	//当前选中的卡片集合，超过2后会发生判断是否匹配


	private AudioSource sound;
	// Use this for initialization
	void Start () {
		sound = Singleton2Mono<AudioManager>.GetInstance().PlayTiktok();
		bool needInsertNull = false;
		int num = row * col;
		// An odd board drops one card: 5×5 gives 24 cards and 12 pairs, and a null slot is later
		// inserted at index 12, the centre cell.
		if(num % 2 == 1) {
			num--;
			needInsertNull = true;
		}
		pair = num / 2;
		List<string> originNameList = new List<string>();
		foreach(Texture2D sprite in originSpriteList) {
			originNameList.Add(sprite.name);
		}
		
		if(originNameList.Count == 0) {
			return;
		}

		started = true;
		// The seed is Time.time cut to an int; the reward is 1 to 50 coins, since int Random.Range
		// excludes 51.
		UnityEngine.Random.seed = (int)Time.time;
		rewardCoins = UnityEngine.Random.Range(1, 51);

		List<string> temNameList = new List<string>();
		//按照当前原始数据列表的数量计算是否要进行重复
		int per = pair / originNameList.Count;
		int left = pair % originNameList.Count;
		for(int i = 0; i < per; i++) {
			for(int j = 0; j < originNameList.Count; j++) {
				temNameList.Add(originNameList[j]);
				temNameList.Add(originNameList[j]);
			}
		}
		
		//随机剩余卡片
		List<string> copArray = new List<string>();
		copArray.AddRange(originNameList);
		for(int i = 0; i < left; i++) {
			int randIndex = UnityEngine.Random.Range(0, copArray.Count);
			temNameList.Add(copArray[randIndex]);
			temNameList.Add(copArray[randIndex]);
			copArray.RemoveAt(randIndex);
		}
		
		//把list乱序排序
		for(int i = 0; i < temNameList.Count; i++) {
			// Each step moves a random element to the end, once per element.
			int randIndex1 = UnityEngine.Random.Range(0, temNameList.Count);
			string temName1 = temNameList[randIndex1];
			temNameList.RemoveAt(randIndex1);
			temNameList.Add(temName1);
		}
		// Centres the grid on the panel: 6 cells of width 50 give baseLeft -125 and cells from
		// -125 to 125.
		float baseLeft = -(row * 1.0f) / 2 * width + width / 2;
		float baseDown = -(col * 1.0f) / 2 * height + height / 2;
		
		//如果是非偶数卡片，在中间插入一个空位
		if(needInsertNull) {
			temNameList.Insert(temNameList.Count / 2, null);
		}

		//实例化所有单位
		GameObject cardModel = Resources.Load(GameData.GetScriptLocation("turnover_card")) as GameObject;
		for(int i = 0; i < temNameList.Count; i++) {
			if (temNameList [i] == null) {
				continue;
			}

			// The null slot still takes its index, so later cards keep their grid cells.
			int curRow = i / col;
			int curCol = i % col;
			GameObject card = Instantiate(cardModel) as GameObject;
			card.name = "card" + i;
			card.transform.parent = transform;
			card.transform.localScale = Vector3.one;
			card.transform.localPosition = new Vector3((baseLeft + (curCol * width)), (baseDown + (curRow * height)), 0);
			TurnOverCard tmpCard = card.GetComponent<TurnOverCard>();
			tmpCard.avatar.spriteName = temNameList[i];
			tmpCard.panel = this;
			cards.Add(tmpCard);
		}
	}
	// Update is called once per frame
	void Update () {
		if(started) {
			leftTime -= Time.deltaTime;
            if (leftTime <= 0 ) {
				leftTime = 0;
                CommonTooltip.Instance.ShowToast(Localization.Localize("at_failed_turn_game"), 3);
				ClosePanel();
				started = false;
			}

            // The label shows whole seconds, truncated.
            leftTimeLabel.text = ((int)leftTime).ToString();
		}
	}

	public void AddCompleteCount() {
		completePair ++;
		// Clicks are already blocked once started is false.
		if(completePair == pair) {
			started = false;
			CommonTooltip.Instance.ShowToast(string.Format(Localization.Localize("at_complete_turn_game"), rewardCoins), 3);
			GameData.curUserProp.goldCoins += rewardCoins;
			GameData.curUserProp.updateInstanceMy(null, null);
			ClosePanel();
		}
	}

	public void ClosePanel() {
		NGUITools.Destroy(sound.gameObject);
		NGUITools.Destroy(gameObject);
		SubScene.ShowHeroScene();
	}
}
