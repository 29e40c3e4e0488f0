/*
 * A memory-match card owned by a TurnOverPanel. A click flips it with a 180° iTween turn and adds
 * it to the panel's shared selectedCards list. RotateHalf shows or hides the face halfway through
 * the turn. When the turn ends, OnRotateEnd either removes a matched pair and reports it to the
 * panel, or flips both cards back after half a second. isAnimating blocks clicks during turns, and
 * isClickAnimate separates player flips from flip-back turns.
 */
using UnityEngine;
using System.Collections;

public class TurnOverCard : MonoBehaviour {

	public UISprite avatar;
	public UISprite bg;
	public TurnOverPanel panel;

	public float turnOverTime = 0.8f;	//翻转单次时间

	bool isBack = true;
	public bool isDone = false;
	bool isClickAnimate = false;
	bool isAnimating = false;

	// Use this for initialization
	void Start () {
		// Cards start face-down with the face sprite hidden.
		avatar.alpha = 0;
	}

	void OnClick() {
		// Ignores clicks before the game starts, on matched cards, on a card still turning, while
		// two cards are already waiting, or on a card already selected.
		if(!panel.started || isDone || isAnimating || panel.selectedCards.Count >= 2 || panel.selectedCards.Contains(this)) {
			return;
		}
		
		isClickAnimate = true;
		panel.selectedCards.Add(this);
		IsBack = !IsBack;
		Singleton2Mono<AudioManager>.GetInstance().PlayTurnOverRight();
	}

	public bool IsBack {
		get {
			return isBack;
		}

		set {
			if (isBack != value) {
				isAnimating = true;
				iTween.RotateAdd(gameObject, iTween.Hash("y",180, "time", turnOverTime, "easetype", iTween.EaseType.linear, 
				                       "oncompletetarget", gameObject, "oncomplete", "OnRotateEnd"));
				// RotateHalf runs when the card is edge-on and reads the new isBack, which is
				// assigned below, before it runs.
				Invoke("RotateHalf", turnOverTime / 2);
			}
			isBack = value;
		}
	}


	//旋转结束
	void OnRotateEnd() {
		Debug.Log("旋转结束");
		if(isClickAnimate) {
			if(panel.selectedCards.Count == 2) {
				// Pairs are compared with EndsWith, so identical sprite names match.
				if(panel.selectedCards[0].avatar.spriteName.EndsWith(panel.selectedCards[1].avatar.spriteName)) {
					panel.selectedCards[0].isDone = true;
					panel.selectedCards[1].isDone = true;
					panel.selectedCards[0].isAnimating = false;
					panel.selectedCards[1].isAnimating = false;
					panel.selectedCards[0].gameObject.SetActive(false);
					panel.selectedCards[1].gameObject.SetActive(false);
					panel.selectedCards.Clear();
					panel.AddCompleteCount();
				} else {
					StartCoroutine(RollBack());
				}
			} else {
				isAnimating = false;
			}
		} else {
			isAnimating = false;
		}
	}
	
	IEnumerator RollBack() {
		yield return new WaitForSeconds(.5f);
		// Checked again after the delay in case the selection changed; isClickAnimate is cleared
		// first so the return turns only unlock the cards.
		if(panel.selectedCards.Count == 2) {
			panel.selectedCards[0].isClickAnimate = false;
			panel.selectedCards[1].isClickAnimate = false;
			panel.selectedCards[0].IsBack = true;
			panel.selectedCards[1].IsBack = true;
			panel.selectedCards.Clear();

		}
	}
	
	//旋转到一半
	void RotateHalf() {
		Debug.Log("旋转到一半");
		if(isBack) {
			avatar.alpha = 0;
		} else {
			avatar.alpha = 1;
		}
	}
}
