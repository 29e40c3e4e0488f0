/*
 * Drives a ranged monster attack projectile's visuals and sound, and applies the hit when the
 * projectile arrives. A mover calls OnMoveToEnd when the projectile arrives. That applies damage
 * only for real attacks. For magic attacks, it swaps to the end sprite animation and destroys the
 * object after 0.4 seconds; otherwise, it destroys the object at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemoteMonsterAttackAni : MonoBehaviour
{
	[HideInInspector]
	public float beiginAniTime;

	public UISpriteAnimation beginSpriteAni;

	public UISpriteAnimation endSpriteAni;

	[HideInInspector]
	public Monster monster;

	[HideInInspector]
	public Actor hero;

	[HideInInspector]
	public bool isRealAttack;

	public AudioClip startClip;

	public AudioClip endClip;

	private void Start()
	{
		if (this.startClip != null)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(this.startClip, 1f, false);
		}
	}

	public void Begin()
	{
		if (this.beginSpriteAni != null)
		{
			// The frame rate is 12 divided by beiginAniTime and truncated to an int, so 0.5 gives
			// 24 fps and 2 gives 6.
			this.beginSpriteAni.framesPerSecond = (int)(12f / this.beiginAniTime);
			this.beginSpriteAni.enabled = true;
		}
	}

	public void OnMoveToEnd()
	{
		if (this.monster != null && this.hero != null && this.isRealAttack)
		{
			this.monster.DoMonsterAttackHero(this.hero, false);
		}
		if (this.endClip != null)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(this.endClip, 1f, false);
		}
		// Magic attacks keep the object alive briefly so the end animation can play.
		if (this.monster != null && this.monster.attackMode == AttackMode.eMagicAttack)
		{
			if (this.beginSpriteAni != null)
			{
				this.beginSpriteAni.enabled = false;
			}
			if (this.endSpriteAni != null)
			{
				this.endSpriteAni.enabled = true;
			}
			base.StartCoroutine(this.setAttack(0.4f));
		}
		else
		{
			NGUITools.Destroy(base.gameObject);
		}
	}

	private IEnumerator setAttack(float second)
	{
		yield return new WaitForSeconds(second);
		NGUITools.Destroy(base.gameObject);
		yield break;
	}
}
