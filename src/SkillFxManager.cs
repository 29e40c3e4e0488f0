/*
 * Spawns the battle's visual effects by cloning prefabs from Resources, placing each clone under a
 * scene parent and handing game objects to any behaviour the clone carries. Every spawn goes
 * through LoadPrefab, which keeps each prefab it finds in a static dictionary keyed by resolved
 * resource path, so later calls reuse the loaded asset. Most effects go under the hero's
 * battleLayer3; board-level ones go under the scene element "battleLayer4", coin flights under the
 * backpack fx panel and forge effects under a transform the caller passes. Play methods return
 * nothing and Create methods hand the clone back to the caller. A second static dictionary holds
 * selected clones by key so that later calls can destroy one or hide them all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member shown is static, so callers never need an instance of this MonoBehaviour and no
/// method reads per-instance state.
/// </summary>
public class SkillFxManager : MonoBehaviour
{
	/// <summary>
	/// Maps a resolved resource path to its loaded prefab; nothing here removes an entry, so every
	/// prefab loaded once stays referenced for as long as the static dictionary lives, across scene
	/// loads.
	/// </summary>
	private static Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();


	/// <summary>
	/// A path that was loaded before is answered from the cache. Otherwise Resources.Load is
	/// called, and the as cast turns a missing path or a non-GameObject asset into null. Only
	/// non-null results are cached, so a missing path is looked up again on every call and null is
	/// returned to the caller each time.
	/// </summary>
	private static GameObject LoadPrefab(string resourceName)
	{
		if (SkillFxManager.prefabCache.ContainsKey(resourceName))
		{
			return SkillFxManager.prefabCache[resourceName];
		}
		GameObject gameObject = UnityEngine.Resources.Load(resourceName) as GameObject;
		if (gameObject != null)
		{
			SkillFxManager.prefabCache.Add(resourceName, gameObject);
		}
		return gameObject;
	}


	/// <summary>
	/// Launches a fireball from the hero panel point toward target. FireballFx and CurveAnimation
	/// are both read without a null check, so the prefab must carry both, and both actors are
	/// handed to FireballFx before the curve starts.
	/// </summary>
	public static void PlayFireball(Actor owner, Actor target)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("fire_ball"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			// The hero panel coordinates from GameMacro become the start point, with z at 0; the
			// same vector is used for the clone's position and the curve's StartPos.
			Vector3 localPosition = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			// Instantiate wakes the clone before it is parented. Switching it off here and on
			// again once it is parented, placed and scaled makes Unity run its components'
			// OnDisable and then OnEnable again, so code that runs on enable sees the final
			// hierarchy and position.
			gameObject2.SetActive(false);
			// Assigning transform.parent keeps the clone's world position, rotation and scale,
			// which is why the local position and scale are set again right after.
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = localPosition;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			FireballFx component = gameObject2.GetComponent<FireballFx>();
			component.Target = target;
			component.Owner = owner;
			CurveAnimation component2 = gameObject2.GetComponent<CurveAnimation>();
			component2.StartPos = localPosition;
			// Vector3 is a value type, so the curve keeps the point where the target stood at
			// launch and does not follow it if it moves.
			component2.EndPos = target.transform.localPosition;
			component2.StartAnimation();
		}
	}


	/// <summary>
	/// Puts the smoke clone at the mask grid's local position. No scale reset follows, so the local
	/// scale is whatever keeping the world scale under the new parent gives.
	/// </summary>
	public static void PlaySoloSmoke(MaskGrid maskGrid)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("solo_smoke_ani"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = maskGrid.transform.localPosition;
		}
	}


	/// <summary>
	/// Picks the hit prefab. While HeroSuckSkill.isInSuckSkill is set, the bats effect replaces any
	/// weapon hit and is shifted by (-10, -10); otherwise IsDualWielding chooses the double or the
	/// single hit. Example: a monster at (120, 40) gets the bats at (110, 30) but a normal hit at
	/// (120, 40).
	/// </summary>
	public static void PlayNormalHit(MonsterBase monster)
	{
		GameObject original;
		Vector3 localPosition = Vector3.zero;
		if (HeroSuckSkill.isInSuckSkill)
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("Bats"));
			localPosition = new Vector3(-10f, -10f, 0f);
		}
		else
		{
			Hero hero = Hero.GetInstance();
			if (hero.IsDualWielding())
			{
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_normal_double"));
			}
			else
			{
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_normal_single"));
			}
		}
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			// localPosition stays zero outside the suck skill, so only the bats effect is offset
			// from the monster.
			gameObject2.transform.localPosition = monster.transform.localPosition + localPosition;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			// MonsterBeAttackFxBase is optional; only prefabs that carry it are told which monster
			// they belong to.
			MonsterBeAttackFxBase component = gameObject2.GetComponent<MonsterBeAttackFxBase>();
			if (component != null)
			{
				component.Owner = monster;
			}
		}
	}


	/// <summary>
	/// Follows the same rule as PlayNormalHit: the suck skill swaps in the offset bats effect,
	/// otherwise a single critical-hit prefab is used whatever the weapons.
	/// </summary>
	public static void PlayCriticalHit(MonsterBase monster)
	{
		GameObject original;
		Vector3 localPosition = Vector3.zero;
		if (HeroSuckSkill.isInSuckSkill)
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("Bats"));
			localPosition = new Vector3(-10f, -10f, 0f);
		}
		else
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_critical"));
		}
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = monster.transform.localPosition + localPosition;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			MonsterBeAttackFxBase component = gameObject2.GetComponent<MonsterBeAttackFxBase>();
			if (component != null)
			{
				component.Owner = monster;
			}
		}
	}


	/// <summary>
	/// The suck skill overrides the element and brings the same (-10, -10) shift as the other hit
	/// methods. Otherwise fire, frost and thunder each load their own prefab, and poison reuses the
	/// weapon hit chosen by IsDualWielding.
	/// </summary>
	public static void PlayMagicHit(MonsterBase monster, MagicType magicType)
	{
		GameObject original = null;
		Vector3 localPosition = Vector3.zero;
		if (HeroSuckSkill.isInSuckSkill)
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("Bats"));
			localPosition = new Vector3(-10f, -10f, 0f);
		}
		else
		{
			switch (magicType)
			{
			case MagicType.eFire:
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_fm_fire_guai"));
				break;
			case MagicType.eFrost:
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_fm_ice_guai"));
				break;
			case MagicType.eThunder:
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_fm_lighting_guai"));
				break;
			case MagicType.ePoison:
			{
				Hero hero = Hero.GetInstance();
				if (hero.IsDualWielding())
				{
					original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_normal_double"));
				}
				else
				{
					original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_normal_single"));
				}
				break;
			}
			}
		}
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = monster.transform.localPosition + localPosition;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			MonsterBeAttackFxBase component = gameObject2.GetComponent<MonsterBeAttackFxBase>();
			if (component != null)
			{
				component.Owner = monster;
			}
		}
	}


	/// <summary>
	/// Sends a soul clone from startPos toward endPos. soul, restore and both end points reach
	/// SoulFlyFx only when the prefab carries it, and its animation is started only then.
	/// </summary>
	public static void PlaySoulFly(Vector3 startPos, Vector3 endPos, int soul, bool restore)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("add_soul"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = startPos;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			SoulFlyFx component = gameObject2.GetComponent<SoulFlyFx>();
			// Unity's bool conversion on a component is false for a missing or destroyed
			// component, so this works like the null checks used in the other methods.
			if (component)
			{
				component.soul = soul;
				component.restore = restore;
				component.StartPos = startPos;
				component.EndPos = endPos;
				component.StartAnimation();
			}
		}
	}


	/// <summary>
	/// Builds the hero panel coordinates from GameMacro as a local position with z at 0.
	/// </summary>
	public static Vector3 GetFlyTargetPosition(Actor target)
	{
		return new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
	}


	/// <summary>
	/// Mana counterpart of PlayHpFly: the clone starts at startPos, isAdd is copied into
	/// ManaFlyFx.isAddMp, and the flight runs only when the prefab has ManaFlyFx.
	/// </summary>
	public static void PlayManaFly(Vector3 startPos, Vector3 endPos, bool isAdd)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("add_mp"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = startPos;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			ManaFlyFx component = gameObject2.GetComponent<ManaFlyFx>();
			if (component != null)
			{
				component.isAddMp = isAdd;
				component.StartPos = startPos;
				component.EndPos = endPos;
				component.StartAnimation();
			}
		}
	}


	/// <summary>
	/// isAdd is stored in HpFlyFx.restore; without that component the clone stays at startPos and
	/// no flight starts.
	/// </summary>
	public static void PlayHpFly(Vector3 startPos, Vector3 endPos, bool isAdd)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("add_hp"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = startPos;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			HpFlyFx component = gameObject2.GetComponent<HpFlyFx>();
			if (component != null)
			{
				component.restore = isAdd;
				component.StartPos = startPos;
				component.EndPos = endPos;
				component.StartAnimation();
			}
		}
	}


	/// <summary>
	/// Places the slice clone at a caller-given local position under battleLayer3, with scale reset
	/// to one.
	/// </summary>
	public static void PlaySlice(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("x_slicy"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Thunder gets the lightning prefab and every other element gets the plain hero hit. The clone
	/// sits 2 right and 5 below the hero panel point; with the panel at (10, 20) it lands at (12,
	/// 15).
	/// </summary>
	public static void PlayHeroHit(MagicType magicType)
	{
		GameObject original = null;
		if (magicType == MagicType.eThunder)
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_lighting_hero"));
		}
		else
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_hero"));
		}
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)(GameMacro.heroPanelX + 2), (float)(GameMacro.heroPanelY - 5), 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	public static void PlayGomelHit(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("hit_gomel"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Fires a ranged monster attack at the hero. Magic attackers choose the prefab by magicType
	/// and all others by remoteAttackDisplayType. The clone starts at the attacker and is turned to
	/// face the hero panel point. The attacker, the defender and isRealAttack are then handed to
	/// whichever attack component the prefab has, and a CurveAnimation, if present, flies it in.
	/// </summary>
	public static void PlayRemoteMonsterAttack(Monster attacker, Actor defender, bool isRealAttack)
	{
		GameObject original = null;
		// Fire and poison load the same prefab; the tint applied further down is the only
		// difference between them.
		if (attacker.attackMode == AttackMode.eMagicAttack)
		{
			switch (attacker.magicType)
			{
			case MagicType.eFire:
				original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("fireball_ani"));
				break;
			case MagicType.eFrost:
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_ice_guai"));
				break;
			case MagicType.ePoison:
			{
				original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("fireball_ani"));
				break;
			}
			case MagicType.eThunder:
				original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_lighting_guai"));
				break;
			}
		}
		else
		{
			switch (attacker.remoteAttackDisplayType)
			{
			case MonsterRemotePhysicAttackDisplayType.eAxe:
				original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("axe_ani"));
				break;
			case MonsterRemotePhysicAttackDisplayType.eMace:
				original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("bangchui_ani"));
				break;
			case MonsterRemotePhysicAttackDisplayType.eArrow:
				original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("arrow_ani"));
				break;
			}
		}
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		// The flight always ends at the hero panel point; defender is handed to the components but
		// does not change where the clone goes.
		Vector3 position = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			// The poison ball is the fire ball tinted green; the copy is tinted, not the shared prefab.
			if (attacker.attackMode == AttackMode.eMagicAttack && attacker.magicType == MagicType.ePoison)
			{
				// The tint is set on the clone's own UISprite, so other clones made from the
				// cached prefab keep their colour.
				UISprite component = gameObject2.GetComponent<UISprite>();
				if (component)
				{
					component.color = new Color(0.3764706f, 0.84705883f, 0.34509805f, 0.63529414f);
				}
			}
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = attacker.transform.localPosition;
			gameObject2.transform.localScale = Vector3.one;
			// The horizontal distance divided by the vertical distance is the tangent of the angle
			// between the flight line and the vertical.
			float num = Mathf.Abs(position.x - gameObject2.transform.localPosition.x) / Mathf.Abs(position.y - gameObject2.transform.localPosition.y);
			float num2 = 0f;
			// An attacker below the hero point needs no flip; one level with or above it is turned
			// 180 degrees about x.
			if (gameObject2.transform.localPosition.y < position.y)
			{
				num2 = 0f;
			}
			else
			{
				num2 = 180f;
			}
			// 57.295776 converts radians to degrees. Example: an attacker 30 right of and 30 above
			// the hero point gives a ratio of 1, Atan gives about 0.785, so z is -45 and x is 180;
			// 30 right and 60 below gives a ratio of 0.5, z about -26.6 and x 0.
			gameObject2.transform.Rotate(new Vector3(num2, 0f, -Mathf.Atan(num) * 57.295776f));
			gameObject2.SetActive(true);
			// Both component types get the same three fields, so a prefab may carry either one or
			// both.
			RemoteMonsterAttackAni component2 = gameObject2.GetComponent<RemoteMonsterAttackAni>();
			if (component2 != null)
			{
				component2.monster = attacker;
				component2.hero = defender;
				component2.isRealAttack = isRealAttack;
			}
			RemoteMonsterAttackFx component3 = gameObject2.GetComponent<RemoteMonsterAttackFx>();
			if (component3 != null)
			{
				component3.monster = attacker;
				component3.hero = defender;
				component3.isRealAttack = isRealAttack;
			}
			// The curve starts from the position just taken from the attacker and ends at the hero
			// point used for the rotation, so the facing and the path agree.
			CurveAnimation component4 = gameObject2.GetComponent<CurveAnimation>();
			if (component4)
			{
				component4.StartPos = gameObject2.transform.localPosition;
				component4.EndPos = position;
				component4.StartAnimation();
			}
		}
	}


	/// <summary>
	/// Throws a knife from the hero panel point toward the monster knife. The clone is rotated to
	/// face that monster and handed to FlyKnifeAni, and a CurveAnimation, if present, carries it
	/// there.
	/// </summary>
	public static void PlayFlyKnife(Monster knife)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("fly_knife_ani"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		// Read before the clone exists; this monster position is both the aiming point and the
		// curve's end.
		Vector3 localPosition = knife.transform.localPosition;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
			gameObject2.transform.localScale = Vector3.one;
			// Horizontal over vertical distance between knife and hero point, the tangent of the
			// angle from the vertical.
			float num = Mathf.Abs(localPosition.x - gameObject2.transform.localPosition.x) / Mathf.Abs(localPosition.y - gameObject2.transform.localPosition.y);
			bool flag = false;
			// A knife below the hero point turns the angle into its supplement, pi minus Atan, so
			// the clone points downward.
			if (localPosition.y < gameObject2.transform.localPosition.y)
			{
				flag = true;
			}
			float f;
			if (flag)
			{
				f = 3.1415927f - Mathf.Atan(num);
			}
			else
			{
				f = Mathf.Atan(num);
			}
			float z = f;
			// Example: a knife 30 right of and 30 below the hero point gives Atan(1) ≈ 0.785, f ≈
			// 2.356 and a z rotation of 135 degrees; 30 right and 30 above gives 45 degrees.
			gameObject2.transform.Rotate(new Vector3(0f, 0f, z * 57.295776f));
			gameObject2.SetActive(true);
			FlyKnifeAni component = gameObject2.GetComponent<FlyKnifeAni>();
			if (component != null)
			{
				component.monster = knife;
			}
			CurveAnimation component2 = gameObject2.GetComponent<CurveAnimation>();
			if (component2)
			{
				component2.StartPos = gameObject2.transform.localPosition;
				component2.EndPos = localPosition;
				component2.StartAnimation();
			}
		}
	}


	/// <summary>
	/// Drops the death effect at the monster's local position under battleLayer3, scale reset to
	/// one.
	/// </summary>
	public static void PlayMonsterDead(Actor monster)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("monster_dead"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = monster.transform.localPosition;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Places the transfer clone at pos with no scale reset, like the smoke and boom effects.
	/// </summary>
	public static void PlayTransfer(Vector3 pos)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("transfer_fx"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = pos;
		}
	}


	/// <summary>
	/// Shows the immune text at a caller-given local position.
	/// </summary>
	public static void PlayImmuneFont(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("hit_font_IMMUNE"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// When isHero is true, position is not read and the block text goes to the hero panel point;
	/// otherwise it goes to position.
	/// </summary>
	public static void PlayBlockFont(bool isHero, Vector3 position)
	{
		Vector3 b;
		if (isHero)
		{
			b = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
		}
		else
		{
			b = position;
		}
		Vector3 a = b;
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("hit_font_block"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = a;
		}
	}


	/// <summary>
	/// Same choice as PlayBlockFont: isHero sends the miss text to the hero panel point and ignores
	/// position.
	/// </summary>
	public static void PlayMissFont(bool isHero, Vector3 position)
	{
		Vector3 b;
		if (isHero)
		{
			b = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
		}
		else
		{
			b = position;
		}
		Vector3 a = b;
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("hit_font_miss"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = a;
		}
	}


	/// <summary>
	/// Places the boom clone at position with no scale reset.
	/// </summary>
	public static void PlayBoom(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("boom"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
		}
	}


	/// <summary>
	/// Board effects such as this one go under the scene element "battleLayer4" instead of
	/// battleLayer3. The clone goes back to the caller, which then owns it; null means that layer
	/// was not found.
	/// </summary>
	public static GameObject CreateSkeleton(Vector3 pos)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("skeleton"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = pos;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Same as CreateSkeleton with the trap warning prefab: the clone is returned under
	/// "battleLayer4", or null when that layer is missing.
	/// </summary>
	public static GameObject CreateTrapWarning(Vector3 pos)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("trap_warming"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = pos;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Places the "nangua_dead" clone at position under battleLayer3, with no scale reset.
	/// </summary>
	public static void PlayPumpkinDead(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("nangua_dead"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
		}
	}


	/// <summary>
	/// Uses a fixed offset of (3, -3) in battleLayer3's space instead of any actor position.
	/// </summary>
	public static void PlayBolt()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("bolt"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3(3f, -3f, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Sits 15 below the hero panel point; with the panel at (10, 20) that is (10, 5).
	/// </summary>
	public static void PlayHeal()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("heal"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)(GameMacro.heroPanelY - 15), 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	public static GameObject CreateFire(Vector3 position)
	{
		// Random.Range with int arguments excludes the upper bound, so this loads "fire_ani_1" or
		// "fire_ani_2" with equal chance, and each one is cached under its own path.
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("fire_ani_" + UnityEngine.Random.Range(1, 3)));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Places the sheep smoke at position under battleLayer3, with scale reset to one.
	/// </summary>
	public static void PlaySheepSmoke(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("sheep_smoke"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Centres the level-up text at battleLayer3's origin.
	/// </summary>
	public static void PlayLevelUp()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("font_level_up"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Puts the smoke puff on the hero panel point.
	/// </summary>
	public static void PlaySmokePuff()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("smoke_puff"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Places the "chuancong" clone at position under battleLayer3.
	/// </summary>
	public static void PlayBushPass(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("chuancong"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Unlike the other Play methods this one parents to "battleLayer4" and does not return the
	/// clone.
	/// </summary>
	public static void PlayDownstairLight(Vector3 localPos)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("downstair_light"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = localPos;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// isShop picks the shop prefab and also adds shopOffset to position; other doors use position
	/// unchanged. The returned clone belongs to the caller, and null means "battleLayer4" was
	/// missing.
	/// </summary>
	public static GameObject CreateDoorLight(Vector3 position, int angle, bool isShop, Vector3 shopOffset)
	{
		GameObject original = null;
		if (isShop)
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("door_light_shop"));
		}
		else
		{
			original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("door_light"));
		}
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			Transform transform = gameObject2.transform;
			Vector3 a = position;
			Vector3 b;
			if (isShop)
			{
				b = shopOffset;
			}
			else
			{
				b = Vector3.zero;
			}
			transform.localPosition = a + b;
			gameObject2.transform.localScale = Vector3.one;
			ParticleSystem[] componentsInChildren = gameObject2.GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				// angle is in degrees and startRotation takes radians; 0.017453292 is pi/180, so
				// 90 becomes about 1.5708. Every ParticleSystem that GetComponentsInChildren
				// returns gets the same value.
				componentsInChildren[i].startRotation = (float)angle * 0.017453292f;
			}
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// The exit is nudged by (-1, 2) from pos; pos (100, 50) lands at (99, 52).
	/// </summary>
	public static GameObject CreateExit(Vector3 pos)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("exit"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = pos + new Vector3(-1f, 2f, 0f);
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	public static void PlaySilence()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("silence"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Coins fly under the backpack fxPanel instead of battleLayer3. They start at position, and
	/// the end point is the hero panel coordinates, here applied under fxPanel. coin and both
	/// points reach MoneyFlyFx only when the prefab carries it.
	/// </summary>
	public static void PlayMoneyFly(Vector3 position, int coin)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("money_animat"));
		GameObject fxPanel = BackpackInit.Instance.fxPanel;
		Vector3 position2 = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
		if (fxPanel != null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.SetActive(false);
			gameObject.transform.parent = fxPanel.transform;
			gameObject.transform.localPosition = position;
			gameObject.transform.localScale = Vector3.one;
			gameObject.SetActive(true);
			MoneyFlyFx component = gameObject.GetComponent<MoneyFlyFx>();
			if (component != null)
			{
				component.coinNum = coin;
				component.StartPos = position;
				component.EndPos = position2;
				component.StartAnimation();
			}
		}
	}


	/// <summary>
	/// Returns the open-box clone under battleLayer3 for the caller to manage, or null when the
	/// layer is missing.
	/// </summary>
	public static GameObject CreateOpenBox(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("open_box_fx"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	public static void PlayLossBlood(bool isHero, Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("loss_blood"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			Vector3 localPosition;
			if (isHero)
			{
				localPosition = position + new Vector3(15f, -12f, 0f);
			}
			else
			{
				localPosition = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
			}
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = localPosition;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Uses the off-then-on toggle so the portal clone's enable-time code runs after it is parented
	/// and placed.
	/// </summary>
	public static void PlayPortalDisappear(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("portal_disappear"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
		}
	}


	/// <summary>
	/// Mirrors PlayPortalDisappear with the appear prefab.
	/// </summary>
	public static void PlayPortalAppear(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("portal_appear"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
		}
	}


	/// <summary>
	/// x comes from the hero panel but y is a fixed -137, not heroPanelY.
	/// </summary>
	public static void PlayShield()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("shield"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, -137f, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Puts the clone 70 above the target; a target at (50, 0) gets it at (50, 70). HelmetFx is
	/// read without a check, so the prefab must carry it.
	/// </summary>
	public static void PlayBoltHelmet(Monster target)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("bolt_helmet"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = target.transform.localPosition + new Vector3(0f, 70f, 0f);
			gameObject2.transform.localScale = Vector3.one;
			HelmetFx component = gameObject2.GetComponent<HelmetFx>();
			component.Target = target;
		}
	}


	/// <summary>
	/// Places the temple light 15 below the temple and recolours its first two particle systems by
	/// temple type; the clone is returned, or null when "battleLayer4" is missing.
	/// </summary>
	public static GameObject CreateTempleLight(Temple temple)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("light_temple_elements"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = temple.transform.localPosition + new Vector3(0f, -15f, 0f);
			gameObject2.transform.localScale = Vector3.one;
			ParticleSystem[] componentsInChildren = gameObject2.GetComponentsInChildren<ParticleSystem>();
			// Only indexes 0 and 1 are written, so the prefab needs at least two ParticleSystems
			// in the order GetComponentsInChildren returns them; a temple type not listed keeps
			// the prefab's colours.
			switch (temple.templeAttr.type)
			{
			case TempleType.eResist:
				componentsInChildren[0].startColor = new Color(0.7058824f, 0.8784314f, 1f, 0.3372549f);
				componentsInChildren[1].startColor = new Color(0.72156864f, 0.9411765f, 1f, 0.5254902f);
				break;
			case TempleType.eMoney:
				componentsInChildren[0].startColor = new Color(0.7647059f, 1.2947977f, 0f, 0.3372549f);
				componentsInChildren[1].startColor = new Color(0.9843137f, 1f, 0f, 0.5254902f);
				break;
			case TempleType.eLife:
				componentsInChildren[0].startColor = new Color(0.7882353f, 0.39607844f, 0.1882353f, 0.4862745f);
				componentsInChildren[1].startColor = new Color(1f, 0f, 0f, 0.5254902f);
				break;
			case TempleType.eMana:
				componentsInChildren[0].startColor = new Color(0.3254902f, 0f, 0.8901961f, 0.43529412f);
				componentsInChildren[1].startColor = new Color(0.06666667f, 0f, 0.8980392f, 0.5254902f);
				break;
			case TempleType.eRune:
				componentsInChildren[0].startColor = new Color(0.5372549f, 0.4117647f, 0f, 0.43529412f);
				componentsInChildren[1].startColor = new Color(1f, 0.18431373f, 0f, 0.5254902f);
				break;
			}
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Shows the broken shield 10 below the hero panel point and plays the matching sound, passing
	/// 0.2f to AudioManager.
	/// </summary>
	public static void PlayShieldBroken()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("shield_broken"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)(GameMacro.heroPanelY - 10), 0f);
			gameObject2.transform.localScale = Vector3.one;
			// The sound plays only when battleLayer3 exists, together with the visual.
			Singleton2Mono<AudioManager>.GetInstance().PlayShieldBroken(0.2f);
		}
	}


	/// <summary>
	/// Places the blood smoke at position under battleLayer3.
	/// </summary>
	public static void PlayBloodSmoke(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("bloodsmoke"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Covers battleLayer3 from its origin.
	/// </summary>
	public static void PlayIceScreen()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("ice_screen"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = Vector3.zero;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Each frozen spot is kept under a key built from its position, so a second call for the same
	/// position destroys the earlier clone first.
	/// </summary>
	public static void PlayIceNpc(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("ice_npc"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			// Vector3 concatenation uses its string form, so DestroyIceFx has to be given a
			// position that prints exactly the same.
			SkillFxManager.KeepFx("ice_npc" + position, gameObject2);
		}
	}


	/// <summary>
	/// Centres the cross clone at battleLayer3's origin.
	/// </summary>
	public static void PlayCross()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("cross"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = Vector3.zero;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Returns the destroy clone under "battleLayer4", or null when that layer is missing.
	/// </summary>
	public static GameObject CreateDestroy(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("destroy"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Centred on battleLayer3's origin.
	/// </summary>
	public static void PlayDestroyCircle()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("destroy_circle"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = Vector3.zero;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Places the lightning at position, scale reset to one.
	/// </summary>
	public static void PlayDestroyLightning(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("destroy_lighting"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Puts the "shengjian" clone on the target and tells PropSwordFx which monster it hits when
	/// the prefab has one.
	/// </summary>
	public static void PlayHolySword(Monster target)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("shengjian"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = target.transform.localPosition;
			gameObject2.transform.localScale = Vector3.one;
			PropSwordFx component = gameObject2.GetComponent<PropSwordFx>();
			if (component)
			{
				component.monster = target;
			}
		}
	}


	/// <summary>
	/// Uses the off-then-on toggle so the appear animation's enable-time code runs after placement.
	/// </summary>
	public static void PlayBossAppear(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("boss_apear"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
		}
	}


	/// <summary>
	/// Same as PlayBossAppear with the disappear prefab.
	/// </summary>
	public static void PlayBossDisappear(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("boss_diapear"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
		}
	}


	/// <summary>
	/// Fires a missile from the hero panel point to the target's position at launch. The actors,
	/// damage and magicType are stored on HeroMissileSkillFx, and the same two points and isInverse
	/// go to its curve. Only the curve is started here; without HeroMissileSkillFx the clone just
	/// sits at the hero point.
	/// </summary>
	public static void PlayMissileSkill(Actor owner, Actor target, int damage, MagicType magicType, bool isInverse)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("skill_mn_1"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f);
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			HeroMissileSkillFx component = gameObject2.GetComponent<HeroMissileSkillFx>();
			if (component)
			{
				component.Owner = owner;
				component.Target = target;
				component.damage = damage;
				component.magicType = magicType;
				component.StartPos = gameObject2.transform.localPosition;
				component.EndPos = target.transform.localPosition;
				component.curve.StartPos = component.StartPos;
				component.curve.EndPos = component.EndPos;
				component.curve.isInverse = isInverse;
				component.curve.StartAnimation();
			}
		}
	}


	public static void PlayRelive()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("relive"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)(GameMacro.heroPanelX + 2), (float)(GameMacro.heroPanelY - 5), 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	public static void PlayHolyWater()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("holy_water"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, (float)(GameMacro.heroPanelY - 34), 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Returns the four prefabs themselves, not clones, in fixed order: hexagram, hero, fireball,
	/// big boom; any that is missing is null in its slot. Loading them here also fills the cache
	/// for later calls.
	/// </summary>
	public static GameObject[] LoadHexagramSkillPrefabs()
	{
		GameObject item = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("hexagram"));
		GameObject item2 = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("skill_mn_2_hero"));
		GameObject item3 = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("skill_mn_2_Fireball"));
		GameObject item4 = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("skill_mn_2_bigboon"));
		return new GameObject[]
		{
			item,
			item2,
			item3,
			item4
		};
	}


	/// <summary>
	/// Returns the hero-side clone at the hero panel x and a fixed y of -106, or null when
	/// battleLayer3 is missing.
	/// </summary>
	public static GameObject CreateVampireHeroFx()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("skill_xxg_2_hero"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3((float)GameMacro.heroPanelX, -106f, 0f);
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Fixed at (0, -112) in battleLayer3's space.
	/// </summary>
	public static void PlayBatsCloud()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("skill_xxg_2_BatsCloud"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3(0f, -112f, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	public static void PlayPositionFx(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr(""));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Puts the monster shield on target with scale reset to one.
	/// </summary>
	public static void PlayMonsterShield(Monster target)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("shield_guai"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = target.transform.localPosition;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Centres the rotating coin at battleLayer3's origin.
	/// </summary>
	public static void PlayCoinRotate()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("coin_rotate"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = Vector3.zero;
			gameObject2.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Kept under "coin_life", so a second call destroys the first clone, and either
	/// DestroyCoinDraw or DestroyCoinWithNoVitality removes it.
	/// </summary>
	public static void PlayCoinLife()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("coin_life"));
		GameObject gameObject = GameData.GetSceneElement("battleLayer4");
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = Vector3.zero;
			gameObject2.transform.localScale = Vector3.one;
			SkillFxManager.KeepFx("coin_life", gameObject2);
		}
	}


	/// <summary>
	/// Parents straight to trans, with no layer lookup, at 62 above or below its origin depending
	/// on isTop; a null trans spawns nothing.
	/// </summary>
	public static void PlayForge(Transform trans, bool isTop = true)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("forge"));
		if (trans != null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject.transform.parent = trans;
			if (isTop)
			{
				gameObject.transform.localPosition = new Vector3(0f, 62f, 0f);
			}
			else
			{
				gameObject.transform.localPosition = new Vector3(0f, -62f, 0f);
			}
			gameObject.transform.localScale = Vector3.one;
		}
	}


	/// <summary>
	/// Returns the "yun_light" clone for the caller to own, or null when battleLayer3 is missing.
	/// </summary>
	public static GameObject CreateStunLight(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("yun_light"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Only the root ParticleSystem is recoloured, using RuneStoneMono.GetStarColor for starType;
	/// child systems keep their prefab colours.
	/// </summary>
	public static void PlayRunestoneShine(SceneStarType starType, Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("runestone_shiny_end"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			ParticleSystem component = gameObject2.GetComponent<ParticleSystem>();
			if (component != null)
			{
				component.startColor = RuneStoneMono.GetStarColor(starType);
			}
		}
	}


	/// <summary>
	/// A null or empty list returns before any load. The clone is placed on the first monster and
	/// both whole lists are passed to ForceStaffFx, which is read without a check; damageList
	/// itself is not checked here.
	/// </summary>
	public static void PlayForceStaff(List<Monster> monsters, List<int> damageList)
	{
		if (monsters == null || monsters.Count == 0)
		{
			return;
		}
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr("hit_magic"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = monsters[0].transform.localPosition;
			gameObject2.transform.localScale = Vector3.one;
			gameObject2.SetActive(true);
			ForceStaffFx component = gameObject2.GetComponent<ForceStaffFx>();
			component.StartAnimation(monsters, damageList);
		}
	}


	/// <summary>
	/// Returns the soul burn clone under battleLayer3, or null when that layer is missing.
	/// </summary>
	public static GameObject CreateSoulBurn(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetEffectStr("soul_burn"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Same as CreateSoulBurn with the animal trap animation prefab.
	/// </summary>
	public static GameObject CreateAnimalTrap(Vector3 position)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("animal_trap"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = position;
			gameObject2.transform.localScale = Vector3.one;
			return gameObject2;
		}
		return null;
	}


	/// <summary>
	/// Fixed at (-44, 0) in battleLayer3's space.
	/// </summary>
	public static void PlayBossEntry()
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetAnimationStr("boss_entry"));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (gameObject != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3(-44f, 0f, 0f);
			gameObject2.transform.localScale = Vector3.one;
		}
	}

	// 之后要销毁或隐藏的特效，按名字记录
	private static Dictionary<string, GameObject> keptFx = new Dictionary<string, GameObject>();

	/// <summary>
	/// Destroying the previous clone first keeps at most one live clone per key; plain assignment
	/// then replaces the entry without a duplicate-key error.
	/// </summary>
	private static void KeepFx(string key, GameObject fx)
	{
		SkillFxManager.DestroyFx(key);
		SkillFxManager.keptFx[key] = fx;
	}

	/// <summary>
	/// Does nothing for an unknown key.
	/// </summary>
	private static void DestroyFx(string key)
	{
		GameObject fx;
		if (SkillFxManager.keptFx.TryGetValue(key, out fx))
		{
			// Unity's overloaded null check also treats an already destroyed clone as null, so
			// Destroy is skipped for it.
			if (fx != null)
			{
				UnityEngine.Object.Destroy(fx);
			}
			// The entry goes either way, so a clone destroyed elsewhere does not keep its key
			// occupied.
			SkillFxManager.keptFx.Remove(key);
		}
	}

	/// <summary>
	/// Shared spawn path for the short wrappers below, always under battleLayer3. It is the only
	/// path that checks the prefab for null, so a missing resource yields null instead of an
	/// Instantiate call. With isKept the clone is stored under the bare resourceName, not the
	/// resolved path.
	/// </summary>
	private static GameObject CreateFx(string resourceName, Vector3 position, bool isKept)
	{
		GameObject original = SkillFxManager.LoadPrefab(GameData.GetSpecialEffectStr(resourceName));
		GameObject gameObject = Hero.GetInstance().battleLayer3;
		if (original == null || gameObject == null)
		{
			return null;
		}
		GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject2.transform.parent = gameObject.transform;
		gameObject2.transform.localPosition = position;
		gameObject2.transform.localScale = Vector3.one;
		if (isKept)
		{
			SkillFxManager.KeepFx(resourceName, gameObject2);
		}
		return gameObject2;
	}


	/// <summary>
	/// Kept under "darken", so repeated calls leave one clone and DestroyDeadHeroEffect removes it.
	/// </summary>
	public static void DarkenFx()
	{
		SkillFxManager.CreateFx("darken", Vector3.zero, true);
	}


	/// <summary>
	/// Removes the clone DarkenFx stored under "darken"; with no such entry nothing happens.
	/// </summary>
	public static void DestroyDeadHeroEffect()
	{
		SkillFxManager.DestroyFx("darken");
	}


	/// <summary>
	/// Uses the same "coin_life" key as PlayCoinLife and DestroyCoinWithNoVitality, so each of the
	/// two destroy methods removes the one clone.
	/// </summary>
	public static void DestroyCoinDraw()
	{
		SkillFxManager.DestroyFx("coin_life");
	}


	public static void DestroyCoinWithNoVitality()
	{
		SkillFxManager.DestroyFx("coin_life");
	}


	/// <summary>
	/// Removes the ice clone kept for this position by PlayIceNpc, matched by the position's string
	/// form.
	/// </summary>
	public static void DestroyIceFx(Vector3 position)
	{
		SkillFxManager.DestroyFx("ice_npc" + position);
	}


	/// <summary>
	/// Deactivates every kept clone but leaves the entries, so DestroyFx and KeepFx still find and
	/// destroy them later; nothing here turns them back on.
	/// </summary>
	public static void HideAllSkillFx()
	{
		foreach (GameObject fx in SkillFxManager.keptFx.Values)
		{
			if (fx != null)
			{
				fx.SetActive(false);
			}
		}
	}


	/// <summary>
	/// Not kept, so the caller owns the returned clone; null when the prefab or battleLayer3 is
	/// missing.
	/// </summary>
	public static GameObject GenerateMonsterFx(Vector3 position)
	{
		return SkillFxManager.CreateFx("monster_warming", position, false);
	}


	/// <summary>
	/// Fire-and-forget: the clone is not kept and not returned.
	/// </summary>
	public static void InstantiateDebuffSkillFX(Vector3 position)
	{
		SkillFxManager.CreateFx("debuff_skill", position, false);
	}


	/// <summary>
	/// Fire-and-forget like InstantiateDebuffSkillFX.
	/// </summary>
	public static void InstantiateMonsterSkillFX(Vector3 position)
	{
		SkillFxManager.CreateFx("monster_skill", position, false);
	}


	/// <summary>
	/// Places the "anger" clone on the hero panel point without keeping it.
	/// </summary>
	public static void UseAnger()
	{
		SkillFxManager.CreateFx("anger", new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f), false);
	}


	/// <summary>
	/// Places the "tears" clone on the hero panel point without keeping it.
	/// </summary>
	public static void UseTears()
	{
		SkillFxManager.CreateFx("tears", new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, 0f), false);
	}


	/// <summary>
	/// Spawns "xiaoguangquan" at position and returns it, or null when CreateFx finds no prefab or
	/// no battleLayer3.
	/// </summary>
	public static GameObject XiaoGuangQuan(Vector3 position)
	{
		return SkillFxManager.CreateFx("xiaoguangquan", position, false);
	}
}
