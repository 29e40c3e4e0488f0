-- The game's database as SQL text: the schema of every table the code reads or writes (the
-- columns of its ORM class) and the plainest rows the jobs need. Made into ff.db by
--   sqlite3 ff.db < data/ff.sql
-- (the build does it, see README). Enum columns hold the enum's member name, bool columns 0/1.
-- User rows belong to the user id jalravik_001 (GameData.uuid).
PRAGMA foreign_keys = OFF;
BEGIN TRANSACTION;

-- ArenaAttribute
CREATE TABLE arena_templete (id INTEGER PRIMARY KEY, floor_index INTEGER, detail TEXT, detail_en TEXT, name TEXT, name_en TEXT, deposit INTEGER, max_common_monster INTEGER, max_elite_monster INTEGER);
-- ArenaMonsterGroupAttribute
CREATE TABLE arena_monster_templete (id INTEGER PRIMARY KEY, arena_id INTEGER, monster_id INTEGER);
-- AuxiliaryAttribute
CREATE TABLE auxiliary_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, effect_val REAL, appear_nums INTEGER, isShowed INTEGER);
-- BossMonsterAttrClone
CREATE TABLE monster_boss_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, hit_rate REAL, dodge_rate REAL, blk_rate REAL, critical_rate REAL, mg_rate REAL, avatar TEXT, level INTEGER, hp INTEGER, damage INTEGER, type TEXT, give_exp REAL, tc_id INTEGER, wave TEXT, armor REAL, resist_rate REAL, range_mode TEXT, attack_mode TEXT, magic_type TEXT, scene_mode TEXT, min_floor INTEGER, max_floor INTEGER);
-- BuffInfoAttribute
CREATE TABLE buff_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, sprite_name TEXT);
-- BuildInfoAttribute
CREATE TABLE build_info (id INTEGER PRIMARY KEY, build_ver TEXT, build_time TEXT, build_time_sec INTEGER);
-- DMSAttribute
CREATE TABLE dms_templete (id INTEGER PRIMARY KEY, floor_min INTEGER, floor_max INTEGER, general_monster_max INTEGER, general_monster_prob REAL, remote_monster_max INTEGER, remote_monster_prob REAL, elite_monster_max INTEGER, elite_monster_prob REAL, prop_max INTEGER, prop_prob REAL, prop_nodrop_base INTEGER, random_item_max INTEGER, random_item_prob REAL, palace_max INTEGER, palace_prob REAL, furnace_prob REAL, businessman_prob REAL, temple_prob REAL, mana_drop_prob REAL, hero_low_to_middle INTEGER, hero_middle_to_high INTEGER, scene_low_to_middle INTEGER, scene_middle_to_high INTEGER, carnival_prob REAL, blood_vial_prob REAL, trap_prob REAL, terrain_prob REAL, key_prob REAL, god_prob REAL, tattoo_prob REAL, auxiliary_prob REAL);
-- DMSTransTemplete
CREATE TABLE dms_trans_templete (id INTEGER PRIMARY KEY, low_2_middle REAL, low_2_high REAL, middle_2_high REAL, middle_2_low REAL, high_2_middle REAL, high_2_low REAL);
-- DMSWeightAttribute
CREATE TABLE dms_weight_templete (id INTEGER PRIMARY KEY, type TEXT, unit REAL, weight REAL);
-- DebuffInfoAttribute
CREATE TABLE debuff_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, sprite_name TEXT);
-- EliteMonsterAffixTemplete
CREATE TABLE monster_elite_affix_templete (id INTEGER PRIMARY KEY, level INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, type TEXT, effect_val REAL);
-- EliteMonsterAttrClone
CREATE TABLE monster_elite_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, appear_nums INTEGER, base_id INTEGER, min_floor INTEGER, max_floor INTEGER, tc_id INTEGER);
-- EquipBaseAttribute
CREATE TABLE equip_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, ui_sprite_name TEXT, prefab_name TEXT, quality_level INTEGER, quality TEXT, type TEXT, slot TEXT, weapon_by_hand TEXT, weapon_atk_range TEXT, weapon_atk_mode TEXT, magic_type TEXT, class_type TEXT, sub_type TEXT, req_level INTEGER, req_strength INTEGER, req_dex INTEGER, req_intelligence INTEGER, hp INTEGER, dex INTEGER, intelligence INTEGER, strength INTEGER, magic INTEGER, stamina INTEGER, min_atk INTEGER, max_atk INTEGER, min_def INTEGER, max_def INTEGER, mf INTEGER, hp_rate REAL, dex_rate REAL, int_rate REAL, str_rate REAL, mp_rate REAL, sta_rate REAL, hit_rate REAL, dodge_rate REAL, blk_rate REAL, critical_rate REAL, armor_rate REAL, atk_rate REAL, mf_rate REAL, resist_rate REAL, stun_rate REAL, price INTEGER, base_price INTEGER);
-- EquipDatabase: the weapon name random table, adjectives and names by equipment sub type
CREATE TABLE equip_short_name_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT);
CREATE TABLE equip_name_templete (id INTEGER PRIMARY KEY, sub_type TEXT, name TEXT, name_en TEXT);
-- EquipBindPrefixAttribute
CREATE TABLE equip_prefix (id INTEGER PRIMARY KEY, user_equip_id INTEGER, prefix_id INTEGER, effect_val REAL);
-- EquipBindSuffixAttribute
CREATE TABLE equip_suffix (id INTEGER PRIMARY KEY, user_equip_id INTEGER, suffix_id INTEGER, effect_val REAL);
-- EquipPrefixAttribute
CREATE TABLE prefix_templete (id INTEGER PRIMARY KEY, level INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, min_val REAL, max_val REAL, trigger_rate REAL, round INTEGER, target_num INTEGER, price INTEGER, type TEXT, trigger_state TEXT);
-- EquipPrefixTempleteAttribute
CREATE TABLE equip_prefix_templete (id INTEGER PRIMARY KEY, affix_id INTEGER, req_affix_level INTEGER, req_equip_type TEXT, req_weapon_atk_range TEXT, req_equip_class_type TEXT, req_equip_sub_type TEXT, req_weapon_by_hand TEXT, req_equip_quality TEXT);
-- EquipSuffixAttribute
CREATE TABLE suffix_templete (id INTEGER PRIMARY KEY, level INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, min_val REAL, max_val REAL, trigger_rate REAL, round INTEGER, target_num INTEGER, price INTEGER, type TEXT, trigger_state TEXT);
-- EquipSuffixTempleteAttribute
CREATE TABLE equip_suffix_templete (id INTEGER PRIMARY KEY, affix_id INTEGER, req_affix_level INTEGER, req_equip_type TEXT, req_weapon_atk_range TEXT, req_equip_class_type TEXT, req_equip_sub_type TEXT, req_weapon_by_hand TEXT, req_equip_quality TEXT);
-- EventAttribute
CREATE TABLE event_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, trigger_rate REAL, npc_name TEXT, conversation_name TEXT, is_random INTEGER, sprite_name TEXT, is_in_sub_scene INTEGER, is_appeared_once INTEGER);
-- EventCondAttribute
CREATE TABLE event_cond_templete (id INTEGER PRIMARY KEY, event_id INTEGER, type TEXT, cond INTEGER);
-- GodAttribute
CREATE TABLE god_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, ring_name TEXT, ring_name_en TEXT, is_unlock INTEGER, floor_min INTEGER, floor_max INTEGER, sprite_name TEXT, sprite_name_hl TEXT, sprite_name_broken TEXT, ring_sprite_name TEXT, is_in_sub_scene INTEGER, is_enabled INTEGER, out_sati_cost INTEGER);
-- GodBuffAttribute
CREATE TABLE god_buff_templete (id INTEGER PRIMARY KEY, god_id INTEGER, type TEXT, level INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, effect_val REAL, trigger_rate REAL, soul_cost INTEGER, rune_cost INTEGER, icon_name TEXT);
-- GodBuffRSAttribute
CREATE TABLE god_buff_rs_templete (id INTEGER PRIMARY KEY, god_id INTEGER, main_type TEXT, sub_type TEXT, require_num INTEGER, god_buff_id INTEGER);
-- GodDebuffAttribute
CREATE TABLE god_debuff_templete (id INTEGER PRIMARY KEY, god_id INTEGER, type TEXT, detail TEXT, detail_en TEXT, effect_val REAL);
-- GodDebuffOutAttribute
CREATE TABLE god_debuff_out_templete (id INTEGER PRIMARY KEY, god_id INTEGER, type TEXT, detail TEXT, detail_en TEXT, effect_val REAL);
-- GeniusAttribute
CREATE TABLE genius_templete (id INTEGER PRIMARY KEY, type TEXT, sub_type TEXT, level INTEGER, pre_sub_type TEXT, affix_type TEXT, affix_val REAL, trigger_rate REAL, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT);
-- GeniusRequireAttribute
CREATE TABLE genius_rs_templete (id INTEGER PRIMARY KEY, type TEXT, level INTEGER, main_type TEXT, sub_type TEXT, require_num INTEGER);
-- TempleAttribute
CREATE TABLE temple_templete (id INTEGER PRIMARY KEY, type TEXT, round INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, sprite_name TEXT);
-- HeroAttrClone
CREATE TABLE hero_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, hit_rate REAL, dodge_rate REAL, blk_rate REAL, critical_rate REAL, mg_rate REAL, avatar TEXT, hp INTEGER, damage INTEGER, magic INTEGER, dex INTEGER, strength INTEGER, stamina INTEGER, intelligence INTEGER, mf INTEGER, atk_rate REAL, type TEXT, package_slot_nums INTEGER, storage_slot_nums INTEGER, unlock_level INTEGER, is_unlock INTEGER, stamina_2_hp INTEGER, class TEXT, class_en TEXT, select_avatar TEXT, display_order INTEGER, base_equip_1 INTEGER, base_equip_2 INTEGER, base_equip_3 INTEGER, helphand_hit_rate REAL);
-- HeroAttrClonePlus
CREATE TABLE hero_templete_plus (id INTEGER PRIMARY KEY, hero_type TEXT, hp INTEGER, magic INTEGER, strength INTEGER, dex INTEGER, intelligence INTEGER, stamina INTEGER);
-- HeroLevelAttribute
CREATE TABLE hero_level (id INTEGER PRIMARY KEY, level INTEGER, min_exp INTEGER, max_exp INTEGER);
-- HeroPassiveSkillAttribute
CREATE TABLE hero_passive_skill (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, type TEXT, detail TEXT, detail_en TEXT, effect_val REAL, normal_sprite TEXT, hover_sprite TEXT, disable_sprite TEXT, hero_id INTEGER, skill_id INTEGER);
-- HeroSkillBindTemplete
CREATE TABLE hero_skill (id INTEGER PRIMARY KEY, hero_id INTEGER, skill_id INTEGER);
-- HeroSkillTemplete
CREATE TABLE skill_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, type TEXT, mp_cost INTEGER, normal_sprite TEXT, hover_sprite TEXT, disable_sprite TEXT, round INTEGER, req_strength INTEGER, req_dex INTEGER, req_intelligence INTEGER, req_stamina INTEGER, is_default INTEGER, learn_cost INTEGER);
-- HintAttribute
CREATE TABLE hint_templete (id INTEGER PRIMARY KEY, floor_index INTEGER, detail TEXT, detail_en TEXT, is_showed INTEGER, is_entry_show INTEGER);
-- InteractiveAttribute
CREATE TABLE interactive_templete (id INTEGER PRIMARY KEY, min_floor INTEGER, max_floor INTEGER, main_trap_type TEXT, main_trap_rate REAL, main_auxiliary_type TEXT, main_auxiliary_rate REAL, main_terrain_type TEXT, main_terrain_rate REAL, sub_trap_appear_nums INTEGER, sub_auxiliary_appear_nums INTEGER, sub_terrain_appear_nums INTEGER);
-- InteractiveSubAuxiliaryAttribute
CREATE TABLE interactive_sub_auxiliary_pool_templete (id INTEGER PRIMARY KEY, main_id INTEGER, type TEXT);
-- InteractiveSubTerrainAttribute
CREATE TABLE interactive_sub_terrain_pool_templete (id INTEGER PRIMARY KEY, main_id INTEGER, type TEXT);
-- InteractiveSubTrapAttribute
CREATE TABLE interactive_sub_trap_pool_templete (id INTEGER PRIMARY KEY, main_id INTEGER, type TEXT);
-- JalravikUserAttribute
CREATE TABLE user_token_coins (id INTEGER PRIMARY KEY, jalravik_id TEXT, user_eamil TEXT, user_nick TEXT, user_birth TEXT, user_address TEXT, user_phone TEXT, user_gender TEXT, user_pwd TEXT);
-- MonsterActiveSkillBindTemplete
CREATE TABLE monster_active_skill (id INTEGER PRIMARY KEY, monster_id INTEGER, active_skill_id INTEGER, level_type TEXT);
-- MonsterActiveSkillTemplete
CREATE TABLE monster_active_skill_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, type TEXT, trigger_detail TEXT, trigger_rate REAL, trigger_max_count INTEGER, specical_sprite TEXT, effect_val REAL, round INTEGER);
-- MonsterAffixBindTemplete
CREATE TABLE monster_affix (id INTEGER PRIMARY KEY, monster_id INTEGER, affix_id INTEGER, level_type TEXT);
-- MonsterAffixTemplete
CREATE TABLE monster_affix_templete (id INTEGER PRIMARY KEY, level INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, type TEXT, effect_val REAL, special_sprite TEXT);
-- MonsterAttrClone
CREATE TABLE monster_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, hit_rate REAL, dodge_rate REAL, blk_rate REAL, critical_rate REAL, mg_rate REAL, avatar TEXT, hp REAL, damage REAL, type TEXT, give_exp REAL, tc_id INTEGER, wave TEXT, armor REAL, resist_rate REAL, scene_mode TEXT, range_mode TEXT, attack_mode TEXT, magic_type TEXT, remote_physic_attack_type TEXT);
-- MonsterDistributionAttribute
CREATE TABLE monster_distribution_templete (id INTEGER PRIMARY KEY, sub_templete INTEGER, floor_min INTEGER, floor_max REAL, limit_num INTEGER);
-- MonsterDistributionSubAttribute
CREATE TABLE monster_distribution_sub_templete (id INTEGER PRIMARY KEY, main_id INTEGER, monster_id INTEGER, is_unlock INTEGER);
-- MonsterPassiveSkillBindTemplete
CREATE TABLE monster_passive_skill (id INTEGER PRIMARY KEY, monster_id INTEGER, passive_skill_id INTEGER, level_type TEXT);
-- MonsterPassiveSkillTemplete
CREATE TABLE monster_passive_skill_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, type TEXT);
-- NpcAttribute
CREATE TABLE npc_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, appear_rate REAL, prefab_name TEXT, interval_min INTEGER);
-- NpcDistributionAttribute
CREATE TABLE npc_distribution_templete (id INTEGER PRIMARY KEY, min_floor INTEGER, max_floor INTEGER, appear_nums INTEGER);
-- NpcGroupAttribute
CREATE TABLE npc_group_templete (id INTEGER PRIMARY KEY, main_id INTEGER, npc_type TEXT, appear_rate REAL);
-- PropAttribute
CREATE TABLE pr_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, display_order INTEGER, sprite_name TEXT, sprite_name_s TEXT, sound TEXT, detail TEXT, detail_en TEXT, can_drop INTEGER, can_sell INTEGER, translate_hp INTEGER, translate_mp INTEGER, type TEXT, effect_val REAL, soul_cost INTEGER, is_in_drop_pool INTEGER, is_default INTEGER, price INTEGER, base_price INTEGER, unlock_price INTEGER, drop_base INTEGER, destroy_counter INTEGER);
-- RSAttribute
CREATE TABLE rs_templete (id INTEGER PRIMARY KEY, rs_chip_drop_base INTEGER, rs_copper_drop_base INTEGER, rs_sliver_drop_base INTEGER, rs_gold_drop_base INTEGER, rs_nodrop_base INTEGER);
-- SceneAttribute
CREATE TABLE scene_level (id INTEGER PRIMARY KEY, floor_index INTEGER, detail TEXT, detail_en TEXT, elite_monster_rate REAL, max_elite_monster INTEGER, remote_monster_rate REAL, max_remote_monster INTEGER, formation_task_prob REAL, temple_prob REAL, temp_type INTEGER, palace_prob REAL, palace_type TEXT, random_item_prob REAL, random_item_type TEXT, star_copper_condition TEXT, star_silver_condition TEXT, star_gold_condition TEXT, furnace_prob REAL, businessman_prob REAL, prop_prob REAL, prop_type TEXT, carnival_prob REAL, key_prob REAL, mode TEXT, matrix_type TEXT);
-- SceneMosnterTemplete
CREATE TABLE monster_scene_templete (id INTEGER PRIMARY KEY, scene_floor INTEGER, hp INTEGER, damage INTEGER, armor INTEGER, hit_rate REAL, dodge_rate REAL, blk_rate REAL, critical_rate REAL, mg_rate REAL, resist_rate REAL, tc_id INTEGER, elite_tc_id INTEGER, lvl_min INTEGER, lvl_max INTEGER, appear_min INTEGER, appear_max INTEGER, min_token_coins INTEGER, max_token_coins INTEGER, rs_id INTEGER, elite_rs_id INTEGER, boss_rs_id INTEGER);
-- ShopItemAttribute
CREATE TABLE shop_item (id INTEGER PRIMARY KEY, type TEXT, price INTEGER, name TEXT, nameEn TEXT, detail TEXT, detailEn TEXT, sprite_name TEXT, effect_value REAL);
-- SpecialSceneAttribute
CREATE TABLE special_scene_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, max_num INTEGER);
-- SpecialSceneDistributionAttribute
CREATE TABLE special_scene_distribution_templete (id INTEGER PRIMARY KEY, min_floor INTEGER, max_floor INTEGER, appear_rate REAL);
-- SpecialSceneGroupAttribute
CREATE TABLE special_scene_group_templete (id INTEGER PRIMARY KEY, main_id INTEGER, special_scene_type TEXT);
-- SubSceneAttribute
CREATE TABLE sub_scene_templete (id INTEGER PRIMARY KEY, min_floor INTEGER, max_floor INTEGER, main_type TEXT, main_rate REAL);
-- SubSceneGroupAttribute
CREATE TABLE sub_scene_group_templete (id INTEGER PRIMARY KEY, main_id INTEGER, sub_scene_type TEXT);
-- TCItem
CREATE TABLE tc_items (id INTEGER PRIMARY KEY, type TEXT, item_prob INTEGER, tc_id INTEGER, sub_tc_id INTEGER, equip_id INTEGER, gold_id INTEGER);
-- TerrainAttribute
CREATE TABLE terrain_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, effect_val REAL, appear_nums INTEGER);
-- TrapAttribute
CREATE TABLE trap_templete (id INTEGER PRIMARY KEY, type TEXT, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT, effect_val REAL, appear_nums INTEGER);
-- TreasureClassAttribute
CREATE TABLE tc_templete (id INTEGER PRIMARY KEY, type TEXT, picks INTEGER, unique_base INTEGER, rare_base INTEGER, magic_base INTEGER, nodrop_base INTEGER, name TEXT, name_en TEXT, detail TEXT, detail_en TEXT);
-- UserActiveHeroAttribute
CREATE TABLE user_active_hero (id INTEGER PRIMARY KEY, jalravik_id TEXT, hero_id INTEGER);
-- UserHeroAttribute
CREATE TABLE user_hero (id INTEGER PRIMARY KEY, user_id TEXT, base_hero_id INTEGER, level INTEGER, exp INTEGER, hp INTEGER, magic INTEGER, dex INTEGER, strength INTEGER, stamina INTEGER, intelligence INTEGER, mf INTEGER, package_slot_nums INTEGER, storage_slot_nums INTEGER, using_backup_weapon INTEGER);
-- UserHeroEquipAttribute
CREATE TABLE user_hero_equip (id INTEGER PRIMARY KEY, user_hero_id INTEGER, equip_id INTEGER, equip_quality TEXT, equip_name TEXT, equip_name_en TEXT, equip_magic_type TEXT, equip_def INTEGER, is_equiped INTEGER, is_backup INTEGER, equip_slot TEXT);
-- UserPlayInfoAttribute
CREATE TABLE user_play_info (user_id TEXT, id INTEGER PRIMARY KEY, current_level INTEGER, current_arena_level INTEGER);
-- UserPropertyAttribute
CREATE TABLE user_property (id INTEGER PRIMARY KEY, user_id TEXT, token_coins INTEGER, gold_coins INTEGER, shared_storage_slot_nums INTEGER);
-- UserStarsAttribute
CREATE TABLE user_stars (id INTEGER PRIMARY KEY, user_id TEXT, star_main_type TEXT, star_sub_type TEXT, star_nums INTEGER);
-- hero_passive_skill join
CREATE TABLE passive_skill_templete (id INTEGER PRIMARY KEY, name TEXT, name_en TEXT, type TEXT, detail TEXT, detail_en TEXT, effect_val REAL, normal_sprite TEXT, hover_sprite TEXT, disable_sprite TEXT);
-- DataFactory
CREATE TABLE user_battle_scores (id INTEGER PRIMARY KEY, scores INTEGER, hero_id INTEGER, level INTEGER);
-- DataFactory
CREATE TABLE trial_time (trial_time INTEGER);
-- DataFactory
CREATE TABLE properties (key TEXT, value TEXT);
-- MonsterDatabase
CREATE TABLE monster_book (id INTEGER PRIMARY KEY, monster_id INTEGER);
-- TaskDatabase
CREATE TABLE user_hero_secret (id INTEGER PRIMARY KEY, user_hero_id INTEGER, secret_id INTEGER, complete_rate REAL);
-- GeniusDatabase
CREATE TABLE user_genius (id INTEGER PRIMARY KEY, user_id TEXT, genius_id INTEGER);
-- EquipDatabase
CREATE TABLE unique_equip_templete (id INTEGER PRIMARY KEY, base_equip_id INTEGER);
-- EquipDatabase
CREATE TABLE unique_equip_prefix_templete (id INTEGER PRIMARY KEY, prefix_id INTEGER, equip_id INTEGER);
-- EquipDatabase
CREATE TABLE unique_equip_suffix_templete (id INTEGER PRIMARY KEY, suffix_id INTEGER, equip_id INTEGER);
-- DataFactory.GetGoldBagPriceById
CREATE TABLE gold_bag_templete (id INTEGER PRIMARY KEY, price INTEGER);


-- build info: the same version as DevelopmentInfo.version, so no upgrade runs
INSERT INTO build_info (id, build_ver, build_time, build_time_sec) VALUES
  (1, '0.9', '', 0);

-- equipment
INSERT INTO equip_templete (id, name, name_en, detail, detail_en, ui_sprite_name, prefab_name, quality_level, quality, type, slot, weapon_by_hand, weapon_atk_range, weapon_atk_mode, magic_type, class_type, sub_type, req_level, req_strength, req_dex, req_intelligence, hp, dex, intelligence, strength, magic, stamina, min_atk, max_atk, min_def, max_def, mf, hp_rate, dex_rate, int_rate, str_rate, mp_rate, sta_rate, hit_rate, dodge_rate, blk_rate, critical_rate, armor_rate, atk_rate, mf_rate, resist_rate, stun_rate, price, base_price) VALUES
  (1, 'Short Sword', 'Short Sword', 'Short Sword', 'Short Sword', 'equip_1', 'equip_1', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eOneHanded', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eSwingClass', 'eSword', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 4, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 20, 20),
  (2, 'Leather Coat', 'Leather Coat', 'Leather Coat', 'Leather Coat', 'equip_2', 'equip_2', 1, 'eNormal', 'eDefensive', 'eChest', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eCoat', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 3, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 20, 20),
  (3, 'Fire Wand', 'Fire Wand', 'Fire Wand', 'Fire Wand', 'equip_3', 'equip_3', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eOneHanded', 'eRemote', 'eMagicAttack', 'eFire', 'eRodClass', 'eWand', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 3, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 30, 30),
  (4, 'Short Bow', 'Short Bow', 'Short Bow', 'Short Bow', 'equip_4', 'equip_4', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eTwoHanded', 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eGeneralRemoteClass', 'eBow', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 3, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 30, 30),
  (5, 'Hand Axe', 'Hand Axe', 'Hand Axe', 'Hand Axe', 'equip_5', 'equip_5', 1, 'eNormal', 'eOffensive', 'eMainHand', 'eOneHanded', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eSwingClass', 'eAxe', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 5, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 30, 30),
  (6, 'Buckler', 'Buckler', 'Buckler', 'Buckler', 'equip_6', 'equip_6', 1, 'eNormal', 'eHelpHandEquip', 'eHelpHand', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eHelpHandClass', 'eShield', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 15, 15),
  (7, 'Cap', 'Cap', 'Cap', 'Cap', 'equip_7', 'equip_7', 1, 'eNormal', 'eDefensive', 'eHead', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eHelmet', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 15, 15),
  (8, 'Gloves', 'Gloves', 'Gloves', 'Gloves', 'equip_8', 'equip_8', 1, 'eNormal', 'eDefensive', 'eHand', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eGlove', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 10, 10),
  (9, 'Boots', 'Boots', 'Boots', 'Boots', 'equip_9', 'equip_9', 1, 'eNormal', 'eDefensive', 'eFeet', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eShoe', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 10, 10),
  (10, 'Belt', 'Belt', 'Belt', 'Belt', 'equip_10', 'equip_10', 1, 'eNormal', 'eDefensive', 'eWaist', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDressedClass', 'eWaistBand', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 10, 10),
  (11, 'Copper Ring', 'Copper Ring', 'Copper Ring', 'Copper Ring', 'equip_11', 'equip_11', 1, 'eNormal', 'eDecorative', 'eRing', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDecorateClass', 'eRing', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 25, 25),
  (12, 'Bone Necklace', 'Bone Necklace', 'Bone Necklace', 'Bone Necklace', 'equip_12', 'equip_12', 1, 'eNormal', 'eDecorative', 'eNecklace', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eDecorateClass', 'eNecklace', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 25, 25);
INSERT INTO equip_short_name_templete (id, name, name_en) VALUES
  (1, '锋利的', 'Keen'),
  (2, '古老的', 'Ancient'),
  (3, '诅咒的', 'Cursed'),
  (4, '闪耀的', 'Shining');
INSERT INTO equip_name_templete (id, sub_type, name, name_en) VALUES
  (1, 'eSword', '剑', 'Sword'),
  (2, 'eBow', '弓', 'Bow'),
  (3, 'eCbow', '弩', 'Crossbow'),
  (4, 'eAxe', '斧', 'Axe'),
  (5, 'eMace', '锤', 'Mace'),
  (6, 'eClaw', '爪', 'Claw'),
  (7, 'eDag', '匕首', 'Dagger'),
  (8, 'eRod', '法杖', 'Staff'),
  (9, 'eWand', '魔杖', 'Wand'),
  (10, 'eImplement', '神器', 'Relic'),
  (11, 'eHelmet', '头盔', 'Helm'),
  (12, 'eCoat', '战衣', 'Armor'),
  (13, 'eGlove', '手套', 'Gloves'),
  (14, 'eShoe', '靴子', 'Boots'),
  (15, 'eWaistBand', '腰带', 'Belt'),
  (16, 'eShield', '盾', 'Shield'),
  (17, 'eRing', '戒指', 'Ring'),
  (18, 'eNecklace', '项链', 'Necklace'),
  (19, 'eAmulet', '护身符', 'Amulet');
INSERT INTO prefix_templete (id, level, name, name_en, detail, detail_en, min_val, max_val, trigger_rate, round, target_num, price, type, trigger_state) VALUES
  (1, 1, 'Sharp', 'Sharp', 'Hit rate +{0}', 'Hit rate +{0}', 1.0, 5.0, 0.0, 0, 0, 10, 'eHitRate', 'none'),
  (2, 1, 'Thorny', 'Thorny', 'Brambles {0}', 'Brambles {0}', 1.0, 3.0, 0.0, 0, 0, 10, 'eBrambles', 'none');
INSERT INTO suffix_templete (id, level, name, name_en, detail, detail_en, min_val, max_val, trigger_rate, round, target_num, price, type, trigger_state) VALUES
  (1, 1, 'of Guard', 'of Guard', 'Armor +{0}', 'Armor +{0}', 1.0, 3.0, 0.0, 0, 0, 10, 'eArmor', 'none'),
  (2, 1, 'of Skill', 'of Skill', 'Dex +{0}', 'Dex +{0}', 1.0, 3.0, 0.0, 0, 0, 10, 'eDex', 'none');
INSERT INTO equip_prefix_templete (id, affix_id, req_affix_level, req_equip_type, req_weapon_atk_range, req_equip_class_type, req_equip_sub_type, req_weapon_by_hand, req_equip_quality) VALUES
  (1, 1, 1, 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow'),
  (2, 2, 1, 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow');
INSERT INTO equip_suffix_templete (id, affix_id, req_affix_level, req_equip_type, req_weapon_atk_range, req_equip_class_type, req_equip_sub_type, req_weapon_by_hand, req_equip_quality) VALUES
  (1, 1, 1, 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow'),
  (2, 2, 1, 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow', 'eUnknow');
-- unique items (the tool panel's unique package): the Leather Coat with a prefix and a suffix
INSERT INTO unique_equip_templete (id, base_equip_id) VALUES
  (1, 2);
INSERT INTO unique_equip_prefix_templete (id, prefix_id, equip_id) VALUES
  (1, 1, 2);
INSERT INTO unique_equip_suffix_templete (id, suffix_id, equip_id) VALUES
  (1, 1, 2);

-- heroes: id 5 is the default and tutorial hero; ids 4 and 6 have no button in the main menu
INSERT INTO hero_templete (id, name, name_en, detail, detail_en, hit_rate, dodge_rate, blk_rate, critical_rate, mg_rate, avatar, hp, damage, magic, dex, strength, stamina, intelligence, mf, atk_rate, type, package_slot_nums, storage_slot_nums, unlock_level, is_unlock, stamina_2_hp, class, class_en, select_avatar, display_order, base_equip_1, base_equip_2, base_equip_3, helphand_hit_rate) VALUES
  (1, '战士', 'Soldier', 'Soldier', 'Soldier', 0.9, 0.05, 0.05, 0.05, 0.0, 'hero_1', 100, 5, 30, 10, 10, 10, 10, 0, 1.0, 'eSoldier', 12, 12, 1, 1, 5, 'Soldier', 'Soldier', 'hero_select_1', 1, 1, 2, 0, 0.5),
  (2, '野蛮人', 'Barbarian', 'Barbarian', 'Barbarian', 0.9, 0.05, 0.05, 0.05, 0.0, 'hero_2', 100, 5, 30, 10, 10, 10, 10, 0, 1.0, 'eBarbarian', 12, 12, 1, 1, 5, 'Barbarian', 'Barbarian', 'hero_select_2', 2, 5, 2, 0, 0.5),
  (3, '法师', 'Master', 'Master', 'Master', 0.9, 0.05, 0.05, 0.05, 0.0, 'hero_3', 100, 5, 30, 10, 10, 10, 10, 0, 1.0, 'eMaster', 12, 12, 3, 0, 5, 'Master', 'Master', 'hero_select_3', 3, 3, 2, 0, 0.5),
  (4, '弓箭手', 'Archer', 'Archer', 'Archer', 0.9, 0.05, 0.05, 0.05, 0.0, 'hero_4', 100, 5, 30, 10, 10, 10, 10, 0, 1.0, 'eArcher', 12, 12, 5, 0, 5, 'Archer', 'Archer', 'hero_select_4', 4, 4, 2, 0, 0.5),
  (5, '冒险家', 'Adventurer', 'Adventurer', 'Adventurer', 0.9, 0.05, 0.05, 0.05, 0.0, 'hero_5', 100, 5, 30, 10, 10, 10, 10, 0, 1.0, 'eAdventurer', 12, 12, 1, 1, 5, 'Adventurer', 'Adventurer', 'hero_select_5', 5, 1, 2, 0, 0.5),
  (6, '女巫', 'Witch', 'Witch', 'Witch', 0.9, 0.05, 0.05, 0.05, 0.0, 'hero_6', 100, 5, 30, 10, 10, 10, 10, 0, 1.0, 'eWitch', 12, 12, 7, 0, 5, 'Witch', 'Witch', 'hero_select_6', 6, 3, 2, 0, 0.5);
INSERT INTO hero_templete_plus (id, hero_type, hp, magic, strength, dex, intelligence, stamina) VALUES
  (1, 'eSoldier', 0, 0, 0, 0, 0, 0),
  (2, 'eBarbarian', 0, 0, 0, 0, 0, 0),
  (3, 'eMaster', 0, 0, 0, 0, 0, 0),
  (4, 'eArcher', 0, 0, 0, 0, 0, 0),
  (5, 'eRobbers', 0, 0, 0, 0, 0, 0),
  (6, 'eWitch', 0, 0, 0, 0, 0, 0),
  (7, 'eVampire', 0, 0, 0, 0, 0, 0),
  (8, 'eAdventurer', 0, 0, 0, 0, 0, 0);
INSERT INTO hero_level (id, level, min_exp, max_exp) VALUES
  (1, 1, 0, 100),
  (2, 2, 100, 300),
  (3, 3, 300, 600),
  (4, 4, 600, 1000),
  (5, 5, 1000, 1500),
  (6, 6, 1500, 2100),
  (7, 7, 2100, 2800),
  (8, 8, 2800, 3600),
  (9, 9, 3600, 4500),
  (10, 10, 4500, 5500),
  (11, 11, 5500, 6600),
  (12, 12, 6600, 7800),
  (13, 13, 7800, 9100),
  (14, 14, 9100, 10500),
  (15, 15, 10500, 12000),
  (16, 16, 12000, 13600),
  (17, 17, 13600, 15300),
  (18, 18, 15300, 17100),
  (19, 19, 17100, 19000),
  (20, 20, 19000, 21000),
  (21, 21, 21000, 23100),
  (22, 22, 23100, 25300),
  (23, 23, 25300, 27600),
  (24, 24, 27600, 30000),
  (25, 25, 30000, 32500),
  (26, 26, 32500, 35100),
  (27, 27, 35100, 37800),
  (28, 28, 37800, 40600),
  (29, 29, 40600, 43500),
  (30, 30, 43500, 46500);
INSERT INTO skill_templete (id, name, name_en, detail, detail_en, type, mp_cost, normal_sprite, hover_sprite, disable_sprite, round, req_strength, req_dex, req_intelligence, req_stamina, is_default, learn_cost) VALUES
  (1, 'Stun', 'Stun', 'Stun', 'Stun', 'eStun', 5, 'skill_1', 'skill_1_hl', 'skill_1_gray', 1, 0, 0, 0, 0, 1, 0),
  (2, 'Fire Ball', 'Fire Ball', 'Fire Ball', 'Fire Ball', 'eFireBall', 8, 'skill_2', 'skill_2_hl', 'skill_2_gray', 0, 0, 0, 0, 0, 1, 0),
  (3, 'Battle Roar', 'Battle Roar', 'Battle Roar', 'Battle Roar', 'eBattleRoar', 6, 'skill_3', 'skill_3_hl', 'skill_3_gray', 3, 0, 0, 0, 0, 1, 0),
  (4, 'Heal', 'Heal', 'Heal', 'Heal', 'eHeal', 10, 'skill_4', 'skill_4_hl', 'skill_4_gray', 0, 0, 0, 0, 0, 0, 2),
  (5, 'Bleeding', 'Bleeding', 'Bleeding', 'Bleeding', 'eBleeding', 6, 'skill_5', 'skill_5_hl', 'skill_5_gray', 3, 0, 0, 0, 0, 0, 2);
INSERT INTO hero_skill (id, hero_id, skill_id) VALUES
  (1, 1, 1),
  (2, 1, 2),
  (3, 1, 3),
  (4, 2, 1),
  (5, 2, 2),
  (6, 2, 3),
  (7, 3, 1),
  (8, 3, 2),
  (9, 3, 3),
  (10, 4, 1),
  (11, 4, 2),
  (12, 4, 3),
  (13, 5, 1),
  (14, 5, 2),
  (15, 5, 3),
  (16, 6, 1),
  (17, 6, 2),
  (18, 6, 3);
INSERT INTO passive_skill_templete (id, name, name_en, type, detail, detail_en, effect_val, normal_sprite, hover_sprite, disable_sprite) VALUES
  (1, 'Blood Enhance', 'Blood Enhance', 'eBloodEnhance', 'Blood Enhance', 'Blood Enhance', 0.1, 'passive_1', 'passive_1_hl', 'passive_1_gray'),
  (2, 'Life Restore', 'Life Restore', 'eLifeRestore', 'Life Restore', 'Life Restore', 1.0, 'passive_2', 'passive_2_hl', 'passive_2_gray'),
  (3, 'Mana Restore', 'Mana Restore', 'eManaRestore', 'Mana Restore', 'Mana Restore', 1.0, 'passive_3', 'passive_3_hl', 'passive_3_gray'),
  (4, 'Trap Mark', 'Trap Mark', 'eTrapMark', 'Trap Mark', 'Trap Mark', 1.0, 'passive_4', 'passive_4_hl', 'passive_4_gray'),
  (5, 'Trap Clean', 'Trap Clean', 'eTrapClean', 'Trap Clean', 'Trap Clean', 1.0, 'passive_5', 'passive_5_hl', 'passive_5_gray'),
  (6, 'Witch Damage', 'Witch Damage', 'eWitchDmgEnhance', 'Witch Damage', 'Witch Damage', 0.2, 'passive_6', 'passive_6_hl', 'passive_6_gray');
INSERT INTO hero_passive_skill (id, name, name_en, type, detail, detail_en, effect_val, normal_sprite, hover_sprite, disable_sprite, hero_id, skill_id) VALUES
  (1, 'Blood Enhance', 'Blood Enhance', 'eBloodEnhance', 'Blood Enhance', 'Blood Enhance', 0.1, 'passive_1', 'passive_1_hl', 'passive_1_gray', 1, 1),
  (2, 'Life Restore', 'Life Restore', 'eLifeRestore', 'Life Restore', 'Life Restore', 1.0, 'passive_2', 'passive_2_hl', 'passive_2_gray', 2, 2),
  (3, 'Mana Restore', 'Mana Restore', 'eManaRestore', 'Mana Restore', 'Mana Restore', 1.0, 'passive_3', 'passive_3_hl', 'passive_3_gray', 3, 3),
  (4, 'Trap Mark', 'Trap Mark', 'eTrapMark', 'Trap Mark', 'Trap Mark', 1.0, 'passive_4', 'passive_4_hl', 'passive_4_gray', 4, 4),
  (5, 'Trap Clean', 'Trap Clean', 'eTrapClean', 'Trap Clean', 'Trap Clean', 1.0, 'passive_5', 'passive_5_hl', 'passive_5_gray', 5, 5),
  (6, 'Witch Damage', 'Witch Damage', 'eWitchDmgEnhance', 'Witch Damage', 'Witch Damage', 0.2, 'passive_6', 'passive_6_hl', 'passive_6_gray', 6, 6);

-- props: one of each type, id = the type's number (the tutorial uses id 13); the first four are the default ones, in the drop pool
INSERT INTO pr_templete (id, name, name_en, display_order, sprite_name, sprite_name_s, sound, detail, detail_en, can_drop, can_sell, translate_hp, translate_mp, type, effect_val, soul_cost, is_in_drop_pool, is_default, price, base_price, unlock_price, drop_base, destroy_counter) VALUES
  (1, 'FlyCutter', 'FlyCutter', 1, 'prop_1', 'prop_1_s', 'props', 'FlyCutter', 'FlyCutter', 1, 1, 0, 0, 'eFlyCutter', 10.0, 1, 1, 1, 10, 10, 50, 10, 1),
  (2, 'Hammer', 'Hammer', 2, 'prop_2', 'prop_2_s', 'props', 'Hammer', 'Hammer', 1, 1, 0, 0, 'eHammer', 10.0, 1, 1, 1, 10, 10, 50, 10, 1),
  (3, 'Excalibur', 'Excalibur', 3, 'prop_3', 'prop_3_s', 'props', 'Excalibur', 'Excalibur', 1, 1, 0, 0, 'eExcalibur', 10.0, 1, 1, 1, 10, 10, 50, 10, 1),
  (4, 'HorrorHelmet', 'HorrorHelmet', 4, 'prop_4', 'prop_4_s', 'props', 'HorrorHelmet', 'HorrorHelmet', 1, 1, 0, 0, 'eHorrorHelmet', 10.0, 1, 1, 1, 10, 10, 50, 10, 1),
  (5, 'LittleBloodBottle', 'LittleBloodBottle', 5, 'prop_5', 'prop_5_s', 'props', 'LittleBloodBottle', 'LittleBloodBottle', 1, 1, 0, 0, 'eLittleBloodBottle', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (6, 'BigBloodBottle', 'BigBloodBottle', 6, 'prop_6', 'prop_6_s', 'props', 'BigBloodBottle', 'BigBloodBottle', 1, 1, 30, 10, 'eBigBloodBottle', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (7, 'LittleMagicBottle', 'LittleMagicBottle', 7, 'prop_7', 'prop_7_s', 'props', 'LittleMagicBottle', 'LittleMagicBottle', 1, 1, 0, 0, 'eLittleMagicBottle', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (8, 'BigMagicBottle', 'BigMagicBottle', 8, 'prop_8', 'prop_8_s', 'props', 'BigMagicBottle', 'BigMagicBottle', 1, 1, 0, 0, 'eBigMagicBottle', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (9, 'Sleep', 'Sleep', 9, 'prop_9', 'prop_9_s', 'props', 'Sleep', 'Sleep', 1, 1, 0, 0, 'eSleep', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (10, 'Drill', 'Drill', 10, 'prop_10', 'prop_10_s', 'props', 'Drill', 'Drill', 1, 1, 0, 0, 'eDrill', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (11, 'PortalEye', 'PortalEye', 11, 'prop_11', 'prop_11_s', 'props', 'PortalEye', 'PortalEye', 1, 1, 0, 0, 'ePortalEye', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (12, 'PirateMachete', 'PirateMachete', 12, 'prop_12', 'prop_12_s', 'props', 'PirateMachete', 'PirateMachete', 1, 1, 0, 0, 'ePirateMachete', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (13, 'IceCrystal', 'IceCrystal', 13, 'prop_13', 'prop_13_s', 'props', 'IceCrystal', 'IceCrystal', 1, 1, 0, 0, 'eIceCrystal', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (14, 'Petrochemical', 'Petrochemical', 14, 'prop_14', 'prop_14_s', 'props', 'Petrochemical', 'Petrochemical', 1, 1, 0, 0, 'ePetrochemical', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (15, 'SuckStone', 'SuckStone', 15, 'prop_15', 'prop_15_s', 'props', 'SuckStone', 'SuckStone', 1, 1, 0, 0, 'eSuckStone', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (16, 'ExchangeHpRate', 'ExchangeHpRate', 16, 'prop_16', 'prop_16_s', 'props', 'ExchangeHpRate', 'ExchangeHpRate', 1, 1, 0, 0, 'eExchangeHpRate', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (17, 'Cross', 'Cross', 17, 'prop_17', 'prop_17_s', 'props', 'Cross', 'Cross', 1, 1, 0, 0, 'eCross', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (18, 'Transfer', 'Transfer', 18, 'prop_18', 'prop_18_s', 'props', 'Transfer', 'Transfer', 1, 1, 0, 0, 'eTransfer', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (19, 'TransferEx', 'TransferEx', 19, 'prop_19', 'prop_19_s', 'props', 'TransferEx', 'TransferEx', 1, 1, 0, 0, 'eTransferEx', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (20, 'CriticalCall', 'CriticalCall', 20, 'prop_20', 'prop_20_s', 'props', 'CriticalCall', 'CriticalCall', 1, 1, 0, 0, 'eCriticalCall', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (21, 'HitCall', 'HitCall', 21, 'prop_21', 'prop_21_s', 'props', 'HitCall', 'HitCall', 1, 1, 0, 0, 'eHitCall', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (22, 'TrapMark', 'TrapMark', 22, 'prop_22', 'prop_22_s', 'props', 'TrapMark', 'TrapMark', 1, 1, 0, 0, 'eTrapMark', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (23, 'MonsterMark', 'MonsterMark', 23, 'prop_23', 'prop_23_s', 'props', 'MonsterMark', 'MonsterMark', 1, 1, 0, 0, 'eMonsterMark', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (24, 'Unblock', 'Unblock', 24, 'prop_24', 'prop_24_s', 'props', 'Unblock', 'Unblock', 1, 1, 0, 0, 'eUnblock', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (25, 'HolyWater', 'HolyWater', 25, 'prop_25', 'prop_25_s', 'props', 'HolyWater', 'HolyWater', 1, 1, 0, 0, 'eHolyWater', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (26, 'Injection', 'Injection', 26, 'prop_26', 'prop_26_s', 'props', 'Injection', 'Injection', 1, 1, 0, 0, 'eInjection', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (27, 'SoulHarvest', 'SoulHarvest', 27, 'prop_27', 'prop_27_s', 'props', 'SoulHarvest', 'SoulHarvest', 1, 1, 0, 0, 'eSoulHarvest', 10.0, 1, 0, 0, 10, 10, 50, 10, 1),
  (28, 'TrapClean', 'TrapClean', 28, 'prop_28', 'prop_28_s', 'props', 'TrapClean', 'TrapClean', 1, 1, 0, 0, 'eTrapClean', 10.0, 1, 0, 0, 10, 10, 50, 10, 1);
INSERT INTO shop_item (id, type, price, name, nameEn, detail, detailEn, sprite_name, effect_value) VALUES
  (1, 'eExpPotion', 20, 'ExpPotion', 'ExpPotion', 'ExpPotion', 'ExpPotion', 'shop_1', 0.1),
  (2, 'eCoinPotion', 20, 'CoinPotion', 'CoinPotion', 'CoinPotion', 'CoinPotion', 'shop_2', 0.1),
  (3, 'eMFPotion', 20, 'MFPotion', 'MFPotion', 'MFPotion', 'MFPotion', 'shop_3', 0.1),
  (4, 'eDefPotion', 20, 'DefPotion', 'DefPotion', 'DefPotion', 'DefPotion', 'shop_4', 0.1),
  (5, 'eAtkPotion', 20, 'AtkPotion', 'AtkPotion', 'AtkPotion', 'AtkPotion', 'shop_5', 0.1),
  (6, 'eRebirthPotion', 20, 'RebirthPotion', 'RebirthPotion', 'RebirthPotion', 'RebirthPotion', 'shop_6', 0.1),
  (7, 'eProp', 20, 'Prop', 'Prop', 'Prop', 'Prop', 'shop_7', 0.1);

-- gods: one of each type, with three buff levels, a debuff and an extra debuff
INSERT INTO god_templete (id, type, name, name_en, detail, detail_en, ring_name, ring_name_en, is_unlock, floor_min, floor_max, sprite_name, sprite_name_hl, sprite_name_broken, ring_sprite_name, is_in_sub_scene, is_enabled, out_sati_cost) VALUES
  (1, 'eGodOfRock', '岩石之神', 'God of Rock', '坚如磐石', 'Hard as rock', 'Rock Ring', 'Rock Ring', 1, 1, 99, 'god_1', 'god_1_hl', 'god_1_broken', 'ring_1', 0, 1, 10),
  (2, 'eGodOfContract', 'Contract', 'Contract', 'Contract', 'Contract', 'Contract Ring', 'Contract Ring', 1, 1, 99, 'god_2', 'god_2_hl', 'god_2_broken', 'ring_2', 0, 1, 10),
  (3, 'eGodOfRevenge', 'Revenge', 'Revenge', 'Revenge', 'Revenge', 'Revenge Ring', 'Revenge Ring', 1, 1, 99, 'god_3', 'god_3_hl', 'god_3_broken', 'ring_3', 0, 1, 10),
  (4, 'eGodOfMagic', 'Magic', 'Magic', 'Magic', 'Magic', 'Magic Ring', 'Magic Ring', 0, 1, 99, 'god_4', 'god_4_hl', 'god_4_broken', 'ring_4', 0, 1, 10),
  (5, 'eGodOfGoblin', 'Goblin', 'Goblin', 'Goblin', 'Goblin', 'Goblin Ring', 'Goblin Ring', 0, 1, 99, 'god_5', 'god_5_hl', 'god_5_broken', 'ring_5', 0, 1, 10),
  (6, 'eGodOfCure', 'Cure', 'Cure', 'Cure', 'Cure', 'Cure Ring', 'Cure Ring', 0, 1, 99, 'god_6', 'god_6_hl', 'god_6_broken', 'ring_6', 0, 1, 10),
  (7, 'eGodOfCombat', 'Combat', 'Combat', 'Combat', 'Combat', 'Combat Ring', 'Combat Ring', 0, 1, 99, 'god_7', 'god_7_hl', 'god_7_broken', 'ring_7', 0, 1, 10),
  (8, 'eGodOfDesolation', 'Desolation', 'Desolation', 'Desolation', 'Desolation', 'Desolation Ring', 'Desolation Ring', 0, 1, 99, 'god_8', 'god_8_hl', 'god_8_broken', 'ring_8', 0, 1, 10),
  (9, 'eGodOfEvil', 'Evil', 'Evil', 'Evil', 'Evil', 'Evil Ring', 'Evil Ring', 0, 1, 99, 'god_9', 'god_9_hl', 'god_9_broken', 'ring_9', 0, 1, 10);
INSERT INTO god_buff_templete (id, god_id, type, level, name, name_en, detail, detail_en, effect_val, trigger_rate, soul_cost, rune_cost, icon_name) VALUES
  (1, 1, 'eBuffOfRock', 0, 'BuffOfRock', 'BuffOfRock', 'BuffOfRock', 'BuffOfRock', 1.0, 1.0, 1, 0, 'godbuff_1'),
  (2, 1, 'eBuffOfRockI', 1, 'BuffOfRockI', 'BuffOfRockI', 'BuffOfRockI', 'BuffOfRockI', 2.0, 1.0, 1, 1, 'godbuff_2'),
  (3, 1, 'eBuffOfRockII', 2, 'BuffOfRockII', 'BuffOfRockII', 'BuffOfRockII', 'BuffOfRockII', 3.0, 1.0, 1, 2, 'godbuff_3'),
  (4, 1, 'eBuffOfRockIII', 3, 'BuffOfRockIII', 'BuffOfRockIII', 'BuffOfRockIII', 'BuffOfRockIII', 4.0, 1.0, 1, 3, 'godbuff_4'),
  (5, 2, 'eBuffOfContract', 0, 'BuffOfContract', 'BuffOfContract', 'BuffOfContract', 'BuffOfContract', 1.0, 1.0, 1, 0, 'godbuff_5'),
  (6, 2, 'eBuffOfContractI', 1, 'BuffOfContractI', 'BuffOfContractI', 'BuffOfContractI', 'BuffOfContractI', 2.0, 1.0, 1, 1, 'godbuff_6'),
  (7, 2, 'eBuffOfContractII', 2, 'BuffOfContractII', 'BuffOfContractII', 'BuffOfContractII', 'BuffOfContractII', 3.0, 1.0, 1, 2, 'godbuff_7'),
  (8, 2, 'eBuffOfContractIII', 3, 'BuffOfContractIII', 'BuffOfContractIII', 'BuffOfContractIII', 'BuffOfContractIII', 4.0, 1.0, 1, 3, 'godbuff_8'),
  (9, 3, 'eBuffOfRevenge', 0, 'BuffOfRevenge', 'BuffOfRevenge', 'BuffOfRevenge', 'BuffOfRevenge', 1.0, 1.0, 1, 0, 'godbuff_9'),
  (10, 3, 'eBuffOfRevengeI', 1, 'BuffOfRevengeI', 'BuffOfRevengeI', 'BuffOfRevengeI', 'BuffOfRevengeI', 2.0, 1.0, 1, 1, 'godbuff_10'),
  (11, 3, 'eBuffOfRevengeII', 2, 'BuffOfRevengeII', 'BuffOfRevengeII', 'BuffOfRevengeII', 'BuffOfRevengeII', 3.0, 1.0, 1, 2, 'godbuff_11'),
  (12, 3, 'eBuffOfRevengeIII', 3, 'BuffOfRevengeIII', 'BuffOfRevengeIII', 'BuffOfRevengeIII', 'BuffOfRevengeIII', 4.0, 1.0, 1, 3, 'godbuff_12'),
  (13, 4, 'eBuffOfMagic', 0, 'BuffOfMagic', 'BuffOfMagic', 'BuffOfMagic', 'BuffOfMagic', 1.0, 1.0, 1, 0, 'godbuff_13'),
  (14, 4, 'eBuffOfMagicI', 1, 'BuffOfMagicI', 'BuffOfMagicI', 'BuffOfMagicI', 'BuffOfMagicI', 2.0, 1.0, 1, 1, 'godbuff_14'),
  (15, 4, 'eBuffOfMagicII', 2, 'BuffOfMagicII', 'BuffOfMagicII', 'BuffOfMagicII', 'BuffOfMagicII', 3.0, 1.0, 1, 2, 'godbuff_15'),
  (16, 4, 'eBuffOfMagicIII', 3, 'BuffOfMagicIII', 'BuffOfMagicIII', 'BuffOfMagicIII', 'BuffOfMagicIII', 4.0, 1.0, 1, 3, 'godbuff_16'),
  (17, 5, 'eBuffOfGoblin', 0, 'BuffOfGoblin', 'BuffOfGoblin', 'BuffOfGoblin', 'BuffOfGoblin', 1.0, 1.0, 1, 0, 'godbuff_17'),
  (18, 5, 'eBuffOfGoblinI', 1, 'BuffOfGoblinI', 'BuffOfGoblinI', 'BuffOfGoblinI', 'BuffOfGoblinI', 2.0, 1.0, 1, 1, 'godbuff_18'),
  (19, 5, 'eBuffOfGoblinII', 2, 'BuffOfGoblinII', 'BuffOfGoblinII', 'BuffOfGoblinII', 'BuffOfGoblinII', 3.0, 1.0, 1, 2, 'godbuff_19'),
  (20, 5, 'eBuffOfGoblinIII', 3, 'BuffOfGoblinIII', 'BuffOfGoblinIII', 'BuffOfGoblinIII', 'BuffOfGoblinIII', 4.0, 1.0, 1, 3, 'godbuff_20'),
  (21, 6, 'eBuffOfCure', 0, 'BuffOfCure', 'BuffOfCure', 'BuffOfCure', 'BuffOfCure', 1.0, 1.0, 1, 0, 'godbuff_21'),
  (22, 6, 'eBuffOfCureI', 1, 'BuffOfCureI', 'BuffOfCureI', 'BuffOfCureI', 'BuffOfCureI', 2.0, 1.0, 1, 1, 'godbuff_22'),
  (23, 6, 'eBuffOfCureII', 2, 'BuffOfCureII', 'BuffOfCureII', 'BuffOfCureII', 'BuffOfCureII', 3.0, 1.0, 1, 2, 'godbuff_23'),
  (24, 6, 'eBuffOfCureIII', 3, 'BuffOfCureIII', 'BuffOfCureIII', 'BuffOfCureIII', 'BuffOfCureIII', 4.0, 1.0, 1, 3, 'godbuff_24'),
  (25, 7, 'eBuffOfCombat', 0, 'BuffOfCombat', 'BuffOfCombat', 'BuffOfCombat', 'BuffOfCombat', 1.0, 1.0, 1, 0, 'godbuff_25'),
  (26, 7, 'eBuffOfCombatI', 1, 'BuffOfCombatI', 'BuffOfCombatI', 'BuffOfCombatI', 'BuffOfCombatI', 2.0, 1.0, 1, 1, 'godbuff_26'),
  (27, 7, 'eBuffOfCombatII', 2, 'BuffOfCombatII', 'BuffOfCombatII', 'BuffOfCombatII', 'BuffOfCombatII', 3.0, 1.0, 1, 2, 'godbuff_27'),
  (28, 7, 'eBuffOfCombatIII', 3, 'BuffOfCombatIII', 'BuffOfCombatIII', 'BuffOfCombatIII', 'BuffOfCombatIII', 4.0, 1.0, 1, 3, 'godbuff_28'),
  (29, 8, 'eBuffOfDesolation', 0, 'BuffOfDesolation', 'BuffOfDesolation', 'BuffOfDesolation', 'BuffOfDesolation', 1.0, 1.0, 1, 0, 'godbuff_29'),
  (30, 8, 'eBuffOfDesolationI', 1, 'BuffOfDesolationI', 'BuffOfDesolationI', 'BuffOfDesolationI', 'BuffOfDesolationI', 2.0, 1.0, 1, 1, 'godbuff_30'),
  (31, 8, 'eBuffOfDesolationII', 2, 'BuffOfDesolationII', 'BuffOfDesolationII', 'BuffOfDesolationII', 'BuffOfDesolationII', 3.0, 1.0, 1, 2, 'godbuff_31'),
  (32, 8, 'eBuffOfDesolationIII', 3, 'BuffOfDesolationIII', 'BuffOfDesolationIII', 'BuffOfDesolationIII', 'BuffOfDesolationIII', 4.0, 1.0, 1, 3, 'godbuff_32'),
  (33, 9, 'eBuffOfEvil', 0, 'BuffOfEvil', 'BuffOfEvil', 'BuffOfEvil', 'BuffOfEvil', 1.0, 1.0, 1, 0, 'godbuff_33'),
  (34, 9, 'eBuffOfEvilI', 1, 'BuffOfEvilI', 'BuffOfEvilI', 'BuffOfEvilI', 'BuffOfEvilI', 2.0, 1.0, 1, 1, 'godbuff_34'),
  (35, 9, 'eBuffOfEvilII', 2, 'BuffOfEvilII', 'BuffOfEvilII', 'BuffOfEvilII', 'BuffOfEvilII', 3.0, 1.0, 1, 2, 'godbuff_35'),
  (36, 9, 'eBuffOfEvilIII', 3, 'BuffOfEvilIII', 'BuffOfEvilIII', 'BuffOfEvilIII', 'BuffOfEvilIII', 4.0, 1.0, 1, 3, 'godbuff_36');
INSERT INTO god_buff_rs_templete (id, god_id, main_type, sub_type, require_num, god_buff_id) VALUES
  (1, 1, 'eCopper', 'eTypeI', 1, 2),
  (2, 1, 'eCopper', 'eTypeI', 2, 3),
  (3, 1, 'eCopper', 'eTypeI', 3, 4),
  (4, 2, 'eCopper', 'eTypeI', 1, 6),
  (5, 2, 'eCopper', 'eTypeI', 2, 7),
  (6, 2, 'eCopper', 'eTypeI', 3, 8),
  (7, 3, 'eCopper', 'eTypeI', 1, 10),
  (8, 3, 'eCopper', 'eTypeI', 2, 11),
  (9, 3, 'eCopper', 'eTypeI', 3, 12),
  (10, 4, 'eCopper', 'eTypeI', 1, 14),
  (11, 4, 'eCopper', 'eTypeI', 2, 15),
  (12, 4, 'eCopper', 'eTypeI', 3, 16),
  (13, 5, 'eCopper', 'eTypeI', 1, 18),
  (14, 5, 'eCopper', 'eTypeI', 2, 19),
  (15, 5, 'eCopper', 'eTypeI', 3, 20),
  (16, 6, 'eCopper', 'eTypeI', 1, 22),
  (17, 6, 'eCopper', 'eTypeI', 2, 23),
  (18, 6, 'eCopper', 'eTypeI', 3, 24),
  (19, 7, 'eCopper', 'eTypeI', 1, 26),
  (20, 7, 'eCopper', 'eTypeI', 2, 27),
  (21, 7, 'eCopper', 'eTypeI', 3, 28),
  (22, 8, 'eCopper', 'eTypeI', 1, 30),
  (23, 8, 'eCopper', 'eTypeI', 2, 31),
  (24, 8, 'eCopper', 'eTypeI', 3, 32),
  (25, 9, 'eCopper', 'eTypeI', 1, 34),
  (26, 9, 'eCopper', 'eTypeI', 2, 35),
  (27, 9, 'eCopper', 'eTypeI', 3, 36);
INSERT INTO god_debuff_templete (id, god_id, type, detail, detail_en, effect_val) VALUES
  (1, 1, 'eDebuffOfRock', 'Rock', 'Rock', 1.0),
  (2, 2, 'eDebuffOfContract', 'Contract', 'Contract', 1.0),
  (3, 3, 'eDebuffOfRevenge', 'Revenge', 'Revenge', 1.0),
  (4, 4, 'eDebuffOfMagic', 'Magic', 'Magic', 1.0),
  (5, 5, 'eDebuffOfGoblin', 'Goblin', 'Goblin', 1.0),
  (6, 6, 'eDebuffOfCure', 'Cure', 'Cure', 1.0),
  (7, 7, 'eDebuffOfCombat', 'Combat', 'Combat', 1.0),
  (8, 8, 'eDebuffOfDesolation', 'Desolation', 'Desolation', 1.0),
  (9, 9, 'eDebuffOfEvil', 'Evil', 'Evil', 1.0);
INSERT INTO god_debuff_out_templete (id, god_id, type, detail, detail_en, effect_val) VALUES
  (1, 1, 'eDebuffOfRock', 'Rock', 'Rock', 1.0),
  (2, 2, 'eDebuffOfContract', 'Contract', 'Contract', 1.0),
  (3, 3, 'eDebuffOfRevenge', 'Revenge', 'Revenge', 1.0),
  (4, 4, 'eDebuffOfMagic', 'Magic', 'Magic', 1.0),
  (5, 5, 'eDebuffOfGoblin', 'Goblin', 'Goblin', 1.0),
  (6, 6, 'eDebuffOfCure', 'Cure', 'Cure', 1.0),
  (7, 7, 'eDebuffOfCombat', 'Combat', 'Combat', 1.0),
  (8, 8, 'eDebuffOfDesolation', 'Desolation', 'Desolation', 1.0),
  (9, 9, 'eDebuffOfEvil', 'Evil', 'Evil', 1.0);
INSERT INTO buff_templete (id, type, name, name_en, detail, detail_en, sprite_name) VALUES
  (1, 'eHpUp', 'HpUp', 'HpUp', 'HpUp', 'HpUp', 'buff_1'),
  (2, 'eMpUp', 'MpUp', 'MpUp', 'MpUp', 'MpUp', 'buff_2'),
  (3, 'eStrUp', 'StrUp', 'StrUp', 'StrUp', 'StrUp', 'buff_3'),
  (4, 'eStaUp', 'StaUp', 'StaUp', 'StaUp', 'StaUp', 'buff_4'),
  (5, 'eDexUp', 'DexUp', 'DexUp', 'DexUp', 'DexUp', 'buff_5'),
  (6, 'eIntUp', 'IntUp', 'IntUp', 'IntUp', 'IntUp', 'buff_6'),
  (7, 'eAtkUp', 'AtkUp', 'AtkUp', 'AtkUp', 'AtkUp', 'buff_7'),
  (8, 'eDefUp', 'DefUp', 'DefUp', 'DefUp', 'DefUp', 'buff_8'),
  (9, 'eMfUp', 'MfUp', 'MfUp', 'MfUp', 'MfUp', 'buff_9'),
  (10, 'eCoinUp', 'CoinUp', 'CoinUp', 'CoinUp', 'CoinUp', 'buff_10'),
  (11, 'eAllResistUp', 'AllResistUp', 'AllResistUp', 'AllResistUp', 'AllResistUp', 'buff_11'),
  (12, 'eFireResistUp', 'FireResistUp', 'FireResistUp', 'FireResistUp', 'FireResistUp', 'buff_12'),
  (13, 'eFrostResistUp', 'FrostResistUp', 'FrostResistUp', 'FrostResistUp', 'FrostResistUp', 'buff_13'),
  (14, 'ePoisonResistUp', 'PoisonResistUp', 'PoisonResistUp', 'PoisonResistUp', 'PoisonResistUp', 'buff_14'),
  (15, 'eThunderResistUp', 'ThunderResistUp', 'ThunderResistUp', 'ThunderResistUp', 'ThunderResistUp', 'buff_15'),
  (16, 'eMagicalImmune', 'MagicalImmune', 'MagicalImmune', 'MagicalImmune', 'MagicalImmune', 'buff_16'),
  (17, 'ePhysicalImmune', 'PhysicalImmune', 'PhysicalImmune', 'PhysicalImmune', 'PhysicalImmune', 'buff_17'),
  (18, 'ePoisonImmune', 'PoisonImmune', 'PoisonImmune', 'PoisonImmune', 'PoisonImmune', 'buff_18'),
  (19, 'eBleedingImmune', 'BleedingImmune', 'BleedingImmune', 'BleedingImmune', 'BleedingImmune', 'buff_19'),
  (20, 'eBurningImmune', 'BurningImmune', 'BurningImmune', 'BurningImmune', 'BurningImmune', 'buff_20'),
  (21, 'eCurseImmune', 'CurseImmune', 'CurseImmune', 'CurseImmune', 'CurseImmune', 'buff_21'),
  (22, 'eWeakenImmune', 'WeakenImmune', 'WeakenImmune', 'WeakenImmune', 'WeakenImmune', 'buff_22'),
  (23, 'eEtchImmune', 'EtchImmune', 'EtchImmune', 'EtchImmune', 'EtchImmune', 'buff_23'),
  (24, 'eAllImmune', 'AllImmune', 'AllImmune', 'AllImmune', 'AllImmune', 'buff_24'),
  (25, 'eHitCall', 'HitCall', 'HitCall', 'HitCall', 'HitCall', 'buff_25'),
  (26, 'eCriticalCall', 'CriticalCall', 'CriticalCall', 'CriticalCall', 'CriticalCall', 'buff_26'),
  (27, 'eBlockCall', 'BlockCall', 'BlockCall', 'BlockCall', 'BlockCall', 'buff_27'),
  (28, 'eBlockAll', 'BlockAll', 'BlockAll', 'BlockAll', 'BlockAll', 'buff_28'),
  (29, 'eBlockOnce', 'BlockOnce', 'BlockOnce', 'BlockOnce', 'BlockOnce', 'buff_29'),
  (30, 'eDodgeCall', 'DodgeCall', 'DodgeCall', 'DodgeCall', 'DodgeCall', 'buff_30'),
  (31, 'eTh2OhCall', 'Th2OhCall', 'Th2OhCall', 'Th2OhCall', 'Th2OhCall', 'buff_31'),
  (32, 'eEquipTaker', 'EquipTaker', 'EquipTaker', 'EquipTaker', 'EquipTaker', 'buff_32'),
  (33, 'eUndeadEx', 'UndeadEx', 'UndeadEx', 'UndeadEx', 'UndeadEx', 'buff_33'),
  (34, 'eUndeadOnce', 'UndeadOnce', 'UndeadOnce', 'UndeadOnce', 'UndeadOnce', 'buff_34'),
  (35, 'eInvisible', 'Invisible', 'Invisible', 'Invisible', 'Invisible', 'buff_35'),
  (36, 'eArmorIgnorByWeapon', 'ArmorIgnorByWeapon', 'ArmorIgnorByWeapon', 'ArmorIgnorByWeapon', 'ArmorIgnorByWeapon', 'buff_36'),
  (37, 'eEjection', 'Ejection', 'Ejection', 'Ejection', 'Ejection', 'buff_37'),
  (38, 'eRestoreHpBySoul', 'RestoreHpBySoul', 'RestoreHpBySoul', 'RestoreHpBySoul', 'RestoreHpBySoul', 'buff_38'),
  (39, 'eDebuffAntiByProp', 'DebuffAntiByProp', 'DebuffAntiByProp', 'DebuffAntiByProp', 'DebuffAntiByProp', 'buff_39'),
  (40, 'eBattleRoar', 'BattleRoar', 'BattleRoar', 'BattleRoar', 'BattleRoar', 'buff_40'),
  (41, 'eBleedingPlus', 'BleedingPlus', 'BleedingPlus', 'BleedingPlus', 'BleedingPlus', 'buff_41'),
  (42, 'eCrush', 'Crush', 'Crush', 'Crush', 'Crush', 'buff_42'),
  (43, 'eLifeGuard', 'LifeGuard', 'LifeGuard', 'LifeGuard', 'LifeGuard', 'buff_43'),
  (44, 'eUndead', 'Undead', 'Undead', 'Undead', 'Undead', 'buff_44'),
  (45, 'eFogField', 'FogField', 'FogField', 'FogField', 'FogField', 'buff_45'),
  (46, 'eDmg2Hp', 'Dmg2Hp', 'Dmg2Hp', 'Dmg2Hp', 'Dmg2Hp', 'buff_46'),
  (47, 'eSacrifice', 'Sacrifice', 'Sacrifice', 'Sacrifice', 'Sacrifice', 'buff_47'),
  (48, 'eWitchDmgEnhance', 'WitchDmgEnhance', 'WitchDmgEnhance', 'WitchDmgEnhance', 'WitchDmgEnhance', 'buff_48'),
  (49, 'eReflect', 'Reflect', 'Reflect', 'Reflect', 'Reflect', 'buff_49'),
  (50, 'eSuckAttack', 'SuckAttack', 'SuckAttack', 'SuckAttack', 'SuckAttack', 'buff_50');
INSERT INTO debuff_templete (id, type, name, name_en, detail, detail_en, sprite_name) VALUES
  (1, 'eStun', 'Stun', 'Stun', 'Stun', 'Stun', 'debuff_1'),
  (2, 'ePoison', 'Poison', 'Poison', 'Poison', 'Poison', 'debuff_2'),
  (3, 'eBleed', 'Bleed', 'Bleed', 'Bleed', 'Bleed', 'debuff_3'),
  (4, 'eFrost', 'Frost', 'Frost', 'Frost', 'Frost', 'debuff_4'),
  (5, 'eSheep', 'Sheep', 'Sheep', 'Sheep', 'Sheep', 'debuff_5'),
  (6, 'eArmorSunder', 'ArmorSunder', 'ArmorSunder', 'ArmorSunder', 'ArmorSunder', 'debuff_6'),
  (7, 'eResistSunder', 'ResistSunder', 'ResistSunder', 'ResistSunder', 'ResistSunder', 'debuff_7'),
  (8, 'eHurtEnhance', 'HurtEnhance', 'HurtEnhance', 'HurtEnhance', 'HurtEnhance', 'debuff_8'),
  (9, 'eArmorSunderCall', 'ArmorSunderCall', 'ArmorSunderCall', 'ArmorSunderCall', 'ArmorSunderCall', 'debuff_9'),
  (10, 'eResistSunderCall', 'ResistSunderCall', 'ResistSunderCall', 'ResistSunderCall', 'ResistSunderCall', 'debuff_10'),
  (11, 'eTakeAdvantage', 'TakeAdvantage', 'TakeAdvantage', 'TakeAdvantage', 'TakeAdvantage', 'debuff_11'),
  (12, 'eAtkDown', 'AtkDown', 'AtkDown', 'AtkDown', 'AtkDown', 'debuff_12'),
  (13, 'eSleep', 'Sleep', 'Sleep', 'Sleep', 'Sleep', 'debuff_13'),
  (14, 'ePetrochemical', 'Petrochemical', 'Petrochemical', 'Petrochemical', 'Petrochemical', 'debuff_14'),
  (15, 'eForceBeHurted', 'ForceBeHurted', 'ForceBeHurted', 'ForceBeHurted', 'ForceBeHurted', 'debuff_15'),
  (16, 'eHpDown', 'HpDown', 'HpDown', 'HpDown', 'HpDown', 'debuff_16'),
  (17, 'eSlience', 'Slience', 'Slience', 'Slience', 'Slience', 'debuff_17'),
  (18, 'eEtch', 'Etch', 'Etch', 'Etch', 'Etch', 'debuff_18'),
  (19, 'eCurse', 'Curse', 'Curse', 'Curse', 'Curse', 'debuff_19'),
  (20, 'eWeaken', 'Weaken', 'Weaken', 'Weaken', 'Weaken', 'debuff_20');

-- geniuses: one of each kind (4 types x 6 levels, id = the sub type's number), each unlocked by the
-- level before it, with the values the affix types' comments give; their star costs (by type and
-- level): levels 1-2 copper, 3-4 silver, 5-6 gold, of sub type I (attack) to IV (adventure)
INSERT INTO genius_templete (id, type, sub_type, level, pre_sub_type, affix_type, affix_val, trigger_rate, name, name_en, detail, detail_en) VALUES
  (1, 'eAttack', 'eAtkLvl_1', 1, 'eUnknow', 'eCriticalInc', 0.01, 1.0, '致命', 'Lethality', '增加致命率{0}', 'Critical rate +{0}'),
  (2, 'eAttack', 'eAtkLvl_2', 2, 'eAtkLvl_1', 'eAtkInc', 0.01, 1.0, '强攻', 'Assault', '增加攻击力{0}', 'Attack +{0}'),
  (3, 'eAttack', 'eAtkLvl_3', 3, 'eAtkLvl_2', 'eCriticalCall', 1.0, 0.01, '致命一击', 'Deadly Blow', '攻击前{0}几率使本次攻击致命', '{0} chance to make an attack critical'),
  (4, 'eAttack', 'eAtkLvl_4', 4, 'eAtkLvl_3', 'eSecondAtk', 1.0, 0.01, '追击', 'Pursuit', '{0}几率再进攻一次', '{0} chance to attack once more'),
  (5, 'eAttack', 'eAtkLvl_5', 5, 'eAtkLvl_4', 'eArmorSunder', 0.01, 1.0, '破甲', 'Sunder', '被攻击时{0}几率降低攻击者的护甲一级', 'When attacked, {0} chance to lower the attacker''s armor one level'),
  (6, 'eAttack', 'eAtkLvl_6', 6, 'eAtkLvl_5', 'eCriticalInc', 0.01, 1.0, '致命精通', 'Mastery of Lethality', '增加致命率{0}', 'Critical rate +{0}'),
  (7, 'eSurvival', 'eSurLvl_1', 1, 'eUnknow', 'eHpMaxInc', 0.01, 1.0, '强壮', 'Vigor', '增加生命上限{0}', 'Max life +{0}'),
  (8, 'eSurvival', 'eSurLvl_2', 2, 'eSurLvl_1', 'eDodgeInc', 0.01, 1.0, '闪避', 'Evasion', '增加闪避率{0}', 'Dodge rate +{0}'),
  (9, 'eSurvival', 'eSurLvl_3', 3, 'eSurLvl_2', 'eResistInc', 0.01, 1.0, '抵抗', 'Resistance', '增加所有抗性{0}', 'All resistances +{0}'),
  (10, 'eSurvival', 'eSurLvl_4', 4, 'eSurLvl_3', 'eHpRestoreByKill', 0.01, 1.0, '嗜血', 'Bloodthirst', '终结一个怪物后恢复{0}的生命', 'Restores {0} life after a kill'),
  (11, 'eSurvival', 'eSurLvl_5', 5, 'eSurLvl_4', 'eHpRestoreBySkillUsed', 0.05, 1.0, '治愈', 'Healing', '使用一个药物技能后恢复{0}的生命', 'Restores {0} life after a potion skill'),
  (12, 'eSurvival', 'eSurLvl_6', 6, 'eSurLvl_5', 'eHpRestoreEx', 0.01, 1.0, '不屈', 'Undying', '恢复自身{0}额外的生命', 'Restores {0} extra life'),
  (13, 'eMagic', 'eMagLvl_1', 1, 'eUnknow', 'eMpMaxInc', 0.01, 1.0, '魔力', 'Mana', '增加魔力上限{0}', 'Max mana +{0}'),
  (14, 'eMagic', 'eMagLvl_2', 2, 'eMagLvl_1', 'eMagicBottleInc', 0.2, 1.0, '魔力瓶', 'Mana Bottle', '魔力瓶使用量增加{0}', 'Mana bottle use +{0}'),
  (15, 'eMagic', 'eMagLvl_3', 3, 'eMagLvl_2', 'eMpRestoreByMb', 0.01, 1.0, '回魔', 'Recharge', '使用魔力瓶后恢复{0}的魔力', 'Restores {0} mana after the mana bottle'),
  (16, 'eMagic', 'eMagLvl_4', 4, 'eMagLvl_3', 'eMpRestoreBySkillUsed', 0.01, 1.0, '冥想', 'Meditation', '使用一次药物技能后恢复{0}的魔法', 'Restores {0} mana after a potion skill'),
  (17, 'eMagic', 'eMagLvl_5', 5, 'eMagLvl_4', 'eMpRestoreByBeAtk', 0.01, 1.0, '反噬', 'Backlash', '被攻击时恢复{0}的魔力', 'Restores {0} mana when attacked'),
  (18, 'eMagic', 'eMagLvl_6', 6, 'eMagLvl_5', 'eResistDecM', 0.01, 1.0, '破魔', 'Spellbreak', '降低敌人所有抗性{0}', 'Enemies'' resistances -{0}'),
  (19, 'eAdventure', 'eAdvLvl_1', 1, 'eUnknow', 'eGoldInc', 0.05, 1.0, '财富', 'Wealth', '增加获得金币的数量{0}', 'Gold found +{0}'),
  (20, 'eAdventure', 'eAdvLvl_2', 2, 'eAdvLvl_1', 'eMFInc', 0.01, 1.0, '寻宝', 'Treasure Hunter', '增加魔法发现{0}', 'Magic find +{0}'),
  (21, 'eAdventure', 'eAdvLvl_3', 3, 'eAdvLvl_2', 'eHpRestoreByGridTurnOver', 0.01, 1.0, '探索', 'Explorer', '每翻开一个格子时恢复{0}的生命', 'Restores {0} life for each cell opened'),
  (22, 'eAdventure', 'eAdvLvl_4', 4, 'eAdvLvl_3', 'eBloodVialRateInc', 0.01, 1.0, '药剂', 'Potions', '增加生命药水的恢复比率{0}', 'Life potion recovery +{0}'),
  (23, 'eAdventure', 'eAdvLvl_5', 5, 'eAdvLvl_4', 'eMFInc', 0.01, 1.0, '寻宝精通', 'Master Treasure Hunter', '增加魔法发现{0}', 'Magic find +{0}'),
  (24, 'eAdventure', 'eAdvLvl_6', 6, 'eAdvLvl_5', 'eGoldInc', 0.05, 1.0, '财富精通', 'Master of Wealth', '增加获得金币的数量{0}', 'Gold found +{0}');
INSERT INTO genius_rs_templete (id, type, level, main_type, sub_type, require_num) VALUES
  (1, 'eAttack', 1, 'eCopper', 'eTypeI', 1),
  (2, 'eAttack', 2, 'eCopper', 'eTypeI', 2),
  (3, 'eAttack', 3, 'eSilver', 'eTypeI', 1),
  (4, 'eAttack', 4, 'eSilver', 'eTypeI', 2),
  (5, 'eAttack', 5, 'eGold', 'eTypeI', 1),
  (6, 'eAttack', 6, 'eGold', 'eTypeI', 2),
  (7, 'eSurvival', 1, 'eCopper', 'eTypeII', 1),
  (8, 'eSurvival', 2, 'eCopper', 'eTypeII', 2),
  (9, 'eSurvival', 3, 'eSilver', 'eTypeII', 1),
  (10, 'eSurvival', 4, 'eSilver', 'eTypeII', 2),
  (11, 'eSurvival', 5, 'eGold', 'eTypeII', 1),
  (12, 'eSurvival', 6, 'eGold', 'eTypeII', 2),
  (13, 'eMagic', 1, 'eCopper', 'eTypeIII', 1),
  (14, 'eMagic', 2, 'eCopper', 'eTypeIII', 2),
  (15, 'eMagic', 3, 'eSilver', 'eTypeIII', 1),
  (16, 'eMagic', 4, 'eSilver', 'eTypeIII', 2),
  (17, 'eMagic', 5, 'eGold', 'eTypeIII', 1),
  (18, 'eMagic', 6, 'eGold', 'eTypeIII', 2),
  (19, 'eAdventure', 1, 'eCopper', 'eTypeIV', 1),
  (20, 'eAdventure', 2, 'eCopper', 'eTypeIV', 2),
  (21, 'eAdventure', 3, 'eSilver', 'eTypeIV', 1),
  (22, 'eAdventure', 4, 'eSilver', 'eTypeIV', 2),
  (23, 'eAdventure', 5, 'eGold', 'eTypeIV', 1),
  (24, 'eAdventure', 6, 'eGold', 'eTypeIV', 2);

-- temples: one prayer of each kind
INSERT INTO temple_templete (id, type, round, name, name_en, detail, detail_en, sprite_name) VALUES
  (1, 'eLife', 0, '生命神殿', 'Temple of Life', '恢复全部生命', 'Restores all life', 'temple_life'),
  (2, 'eMana', 0, '魔力神殿', 'Temple of Mana', '恢复全部魔力', 'Restores all mana', 'temple_mana'),
  (3, 'eRune', 10, '幸运神殿', 'Temple of Luck', '魔法发现+100', 'Magic find +100', 'temple_rune'),
  (4, 'eMoney', 10, '财富神殿', 'Temple of Wealth', '金币获得加倍', 'Double gold', 'temple_money'),
  (5, 'eResist', 10, '抵抗神殿', 'Temple of Resistance', '所有抗性+50%', 'All resistances +50%', 'temple_resist');

-- monsters: kinds, elites, a boss on floor 10, affixes, per-floor scene rows and distribution
INSERT INTO monster_templete (id, name, name_en, detail, detail_en, hit_rate, dodge_rate, blk_rate, critical_rate, mg_rate, avatar, hp, damage, type, give_exp, tc_id, wave, armor, resist_rate, scene_mode, range_mode, attack_mode, magic_type, remote_physic_attack_type) VALUES
  (1, 'Skeleton', 'Skeleton', 'Skeleton', 'Skeleton', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_1', 20, 3, 'eSkeleton', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eArrow'),
  (2, 'Zombie', 'Zombie', 'Zombie', 'Zombie', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_2', 20, 3, 'eZombie', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eArrow'),
  (3, 'Sewer Rat', 'Sewer Rat', 'Sewer Rat', 'Sewer Rat', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_3', 20, 3, 'eSewerRat', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eArrow'),
  (4, 'Slime', 'Slime', 'Slime', 'Slime', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_4', 20, 3, 'eSlime', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eArrow'),
  (5, 'Skeleton Archer', 'Skeleton Archer', 'Skeleton Archer', 'Skeleton Archer', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_5', 20, 3, 'eSkeletonArcher', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eArrow'),
  (6, 'Orc', 'Orc', 'Orc', 'Orc', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_6', 20, 3, 'eOrc', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eClose', 'ePhysicalAttack', 'eUnknow', 'eArrow'),
  (50, 'Witch', 'Witch', 'Witch', 'Witch', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_50', 20, 3, 'eCursedMage', 0.1, 1, '', 1.0, 0.0, 'eNormal', 'eRemote', 'ePhysicalAttack', 'eUnknow', 'eArrow');
INSERT INTO monster_elite_templete (id, name, name_en, appear_nums, base_id, min_floor, max_floor, tc_id) VALUES
  (1, 'Zombie Lord', 'Zombie Lord', 1, 2, 2, 99, 2);
INSERT INTO monster_boss_templete (id, name, name_en, detail, detail_en, hit_rate, dodge_rate, blk_rate, critical_rate, mg_rate, avatar, level, hp, damage, type, give_exp, tc_id, wave, armor, resist_rate, range_mode, attack_mode, magic_type, scene_mode, min_floor, max_floor) VALUES
  (1, 'Ogre', 'Ogre', 'Ogre', 'Ogre', 0.8, 0.05, 0.05, 0.05, 0.0, 'monster_1', 10, 200, 12, 'eOgre', 0.1, 2, '', 1.0, 0.0, 'eClose', 'ePhysicalAttack', 'eUnknow', 'eNormal', 10, 10);
INSERT INTO monster_affix_templete (id, level, name, name_en, detail, detail_en, type, effect_val, special_sprite) VALUES
  (1, 1, 'Iron Skin', 'Iron Skin', 'Iron Skin', 'Iron Skin', 'eIronSkin', 0.2, 'affix_1'),
  (2, 1, 'Magic Resist', 'Magic Resist', 'Magic Resist', 'Magic Resist', 'eMagicResist', 0.2, 'affix_2');
INSERT INTO monster_elite_affix_templete (id, level, name, name_en, detail, detail_en, type, effect_val) VALUES
  (1, 1, 'Accurate', 'Accurate', 'Accurate', 'Accurate', 'eAccurate', 0.1),
  (2, 1, 'Thorn Armor', 'Thorn Armor', 'Thorn Armor', 'Thorn Armor', 'eThornArmor', 0.1);
INSERT INTO monster_scene_templete (id, scene_floor, hp, damage, armor, hit_rate, dodge_rate, blk_rate, critical_rate, mg_rate, resist_rate, tc_id, elite_tc_id, lvl_min, lvl_max, appear_min, appear_max, min_token_coins, max_token_coins, rs_id, elite_rs_id, boss_rs_id) VALUES
  (1, 1, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 1, 2, 3, 5, 0, 1, 1, 1, 1),
  (2, 2, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 2, 3, 3, 5, 0, 1, 1, 1, 1),
  (3, 3, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 3, 4, 3, 5, 0, 1, 1, 1, 1),
  (4, 4, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 4, 5, 3, 5, 0, 1, 1, 1, 1),
  (5, 5, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 5, 6, 3, 5, 0, 1, 1, 1, 1),
  (6, 6, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 6, 7, 3, 5, 0, 1, 1, 1, 1),
  (7, 7, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 7, 8, 3, 5, 0, 1, 1, 1, 1),
  (8, 8, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 8, 9, 3, 5, 0, 1, 1, 1, 1),
  (9, 9, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 9, 10, 3, 5, 0, 1, 1, 1, 1),
  (10, 10, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 10, 11, 3, 5, 0, 1, 1, 1, 1),
  (11, 11, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 11, 12, 3, 5, 0, 1, 1, 1, 1),
  (12, 12, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 12, 13, 3, 5, 0, 1, 1, 1, 1),
  (13, 13, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 13, 14, 3, 5, 0, 1, 1, 1, 1),
  (14, 14, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 14, 15, 3, 5, 0, 1, 1, 1, 1),
  (15, 15, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 15, 16, 3, 5, 0, 1, 1, 1, 1),
  (16, 16, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 16, 17, 3, 5, 0, 1, 1, 1, 1),
  (17, 17, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 17, 18, 3, 5, 0, 1, 1, 1, 1),
  (18, 18, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 18, 19, 3, 5, 0, 1, 1, 1, 1),
  (19, 19, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 19, 20, 3, 5, 0, 1, 1, 1, 1),
  (20, 20, 0, 0, 0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1, 2, 20, 21, 3, 5, 0, 1, 1, 1, 1);
INSERT INTO monster_distribution_templete (id, sub_templete, floor_min, floor_max, limit_num) VALUES
  (1, 0, 1, 99.0, 5);
INSERT INTO monster_distribution_sub_templete (id, main_id, monster_id, is_unlock) VALUES
  (1, 1, 1, 1),
  (2, 1, 2, 1),
  (3, 1, 3, 1),
  (4, 1, 4, 1),
  (5, 1, 5, 1),
  (6, 1, 6, 1);

-- floors: scene levels 1-20 (normal mode), difficulty (DMS), interactive objects, traps, terrain, auxiliaries
INSERT INTO scene_level (id, floor_index, detail, detail_en, elite_monster_rate, max_elite_monster, remote_monster_rate, max_remote_monster, formation_task_prob, temple_prob, temp_type, palace_prob, palace_type, random_item_prob, random_item_type, star_copper_condition, star_silver_condition, star_gold_condition, furnace_prob, businessman_prob, prop_prob, prop_type, carnival_prob, key_prob, mode, matrix_type) VALUES
  (1, 1, 'Floor 1', 'Floor 1', 0.0, 0, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (2, 2, 'Floor 2', 'Floor 2', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (3, 3, 'Floor 3', 'Floor 3', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (4, 4, 'Floor 4', 'Floor 4', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (5, 5, 'Floor 5', 'Floor 5', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (6, 6, 'Floor 6', 'Floor 6', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (7, 7, 'Floor 7', 'Floor 7', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (8, 8, 'Floor 8', 'Floor 8', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (9, 9, 'Floor 9', 'Floor 9', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (10, 10, 'Floor 10', 'Floor 10', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (11, 11, 'Floor 11', 'Floor 11', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (12, 12, 'Floor 12', 'Floor 12', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (13, 13, 'Floor 13', 'Floor 13', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (14, 14, 'Floor 14', 'Floor 14', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (15, 15, 'Floor 15', 'Floor 15', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (16, 16, 'Floor 16', 'Floor 16', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (17, 17, 'Floor 17', 'Floor 17', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (18, 18, 'Floor 18', 'Floor 18', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (19, 19, 'Floor 19', 'Floor 19', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault'),
  (20, 20, 'Floor 20', 'Floor 20', 0.2, 1, 0.3, 1, 0.0, 0.2, 0, 0.1, 'eKillPalace', 0.2, 'eBomb', 'eReach', 'eKillAllMonsterBefore', 'eKillCurrentBoss', 0.1, 0.2, 0.3, 'eLittleBloodBottle', 0.1, 0.5, 'eNormal', 'eDefault');
INSERT INTO dms_templete (id, floor_min, floor_max, general_monster_max, general_monster_prob, remote_monster_max, remote_monster_prob, elite_monster_max, elite_monster_prob, prop_max, prop_prob, prop_nodrop_base, random_item_max, random_item_prob, palace_max, palace_prob, furnace_prob, businessman_prob, temple_prob, mana_drop_prob, hero_low_to_middle, hero_middle_to_high, scene_low_to_middle, scene_middle_to_high, carnival_prob, blood_vial_prob, trap_prob, terrain_prob, key_prob, god_prob, tattoo_prob, auxiliary_prob) VALUES
  (1, 1, 99, 5, 0.8, 1, 0.3, 1, 0.2, 2, 0.3, 10, 1, 0.2, 1, 0.1, 0.1, 0.2, 0.2, 0.2, 100, 300, 3, 5, 0.1, 0.3, 0.3, 0.3, 0.5, 0.2, 0.1, 0.3);
INSERT INTO dms_trans_templete (id, low_2_middle, low_2_high, middle_2_high, middle_2_low, high_2_middle, high_2_low) VALUES
  (1, 0.3, 0.1, 0.2, 0.2, 0.3, 0.1);
INSERT INTO dms_weight_templete (id, type, unit, weight) VALUES
  (1, 'eHpRate', 1.0, 1.0),
  (2, 'eMagic', 1.0, 1.0),
  (3, 'eMb', 1.0, 1.0),
  (4, 'eProp', 1.0, 1.0),
  (5, 'eEquip', 1.0, 1.0),
  (6, 'eFurnace', 1.0, 1.0),
  (7, 'eBusinessman', 1.0, 1.0),
  (8, 'eTemple', 1.0, 1.0),
  (9, 'ePalace', 1.0, 1.0),
  (10, 'eRandomItem', 1.0, 1.0),
  (11, 'eBlackRoom', 1.0, 1.0),
  (12, 'eGeneralMonster', 1.0, 1.0),
  (13, 'eRemoteMonsterFix', 1.0, 1.0),
  (14, 'eEliteMonsterFix', 1.0, 1.0);
INSERT INTO trap_templete (id, type, name, name_en, detail, detail_en, effect_val, appear_nums) VALUES
  (1, 'eSpikeTrap', 'SpikeTrap', 'SpikeTrap', 'SpikeTrap', 'SpikeTrap', 5.0, 1),
  (2, 'eAcidTrap', 'AcidTrap', 'AcidTrap', 'AcidTrap', 'AcidTrap', 5.0, 1),
  (3, 'eGhostTrap', 'GhostTrap', 'GhostTrap', 'GhostTrap', 'GhostTrap', 5.0, 1),
  (4, 'eVenomTrap', 'VenomTrap', 'VenomTrap', 'VenomTrap', 'VenomTrap', 5.0, 1),
  (5, 'eBombTrap', 'BombTrap', 'BombTrap', 'BombTrap', 'BombTrap', 5.0, 1);
INSERT INTO terrain_templete (id, type, name, name_en, detail, detail_en, effect_val, appear_nums) VALUES
  (1, 'eChasm', 'Chasm', 'Chasm', 'Chasm', 'Chasm', 0.0, 1),
  (2, 'eColumn', 'Column', 'Column', 'Column', 'Column', 0.0, 1);
INSERT INTO auxiliary_templete (id, type, name, name_en, detail, detail_en, effect_val, appear_nums, isShowed) VALUES
  (1, 'eEtchCleaner', 'EtchCleaner', 'EtchCleaner', 'EtchCleaner', 'EtchCleaner', 10.0, 1, 0),
  (2, 'eArmorCleaner', 'ArmorCleaner', 'ArmorCleaner', 'ArmorCleaner', 'ArmorCleaner', 10.0, 1, 0),
  (3, 'eArmorMender', 'ArmorMender', 'ArmorMender', 'ArmorMender', 'ArmorMender', 10.0, 1, 0),
  (4, 'eTent', 'Tent', 'Tent', 'Tent', 'Tent', 10.0, 1, 0),
  (5, 'eCurseCleaner', 'CurseCleaner', 'CurseCleaner', 'CurseCleaner', 'CurseCleaner', 10.0, 1, 0),
  (6, 'eAtkRobot', 'AtkRobot', 'AtkRobot', 'AtkRobot', 'AtkRobot', 10.0, 1, 0),
  (7, 'eMonsterCleaner', 'MonsterCleaner', 'MonsterCleaner', 'MonsterCleaner', 'MonsterCleaner', 10.0, 1, 0),
  (8, 'eTombstone', 'Tombstone', 'Tombstone', 'Tombstone', 'Tombstone', 10.0, 1, 0),
  (9, 'eBallista', 'Ballista', 'Ballista', 'Ballista', 'Ballista', 10.0, 1, 0),
  (10, 'eAltar', 'Altar', 'Altar', 'Altar', 'Altar', 10.0, 1, 0),
  (11, 'eLifeTemple', 'LifeTemple', 'LifeTemple', 'LifeTemple', 'LifeTemple', 10.0, 1, 0),
  (12, 'eManaTemple', 'ManaTemple', 'ManaTemple', 'ManaTemple', 'ManaTemple', 10.0, 1, 0),
  (13, 'eLukyTemple', 'LukyTemple', 'LukyTemple', 'LukyTemple', 'LukyTemple', 10.0, 1, 0),
  (14, 'eWealthTemple', 'WealthTemple', 'WealthTemple', 'WealthTemple', 'WealthTemple', 10.0, 1, 0),
  (15, 'eResistTemple', 'ResistTemple', 'ResistTemple', 'ResistTemple', 'ResistTemple', 10.0, 1, 0);
INSERT INTO interactive_templete (id, min_floor, max_floor, main_trap_type, main_trap_rate, main_auxiliary_type, main_auxiliary_rate, main_terrain_type, main_terrain_rate, sub_trap_appear_nums, sub_auxiliary_appear_nums, sub_terrain_appear_nums) VALUES
  (1, 1, 99, 'eSpikeTrap', 0.5, 'eTent', 0.5, 'eColumn', 0.5, 1, 1, 1);
INSERT INTO interactive_sub_trap_pool_templete (id, main_id, type) VALUES
  (1, 1, 'eSpikeTrap'),
  (2, 1, 'eVenomTrap');
INSERT INTO interactive_sub_auxiliary_pool_templete (id, main_id, type) VALUES
  (1, 1, 'eTent'),
  (2, 1, 'eArmorMender'),
  (3, 1, 'eBallista'),
  (4, 1, 'eLifeTemple'),
  (5, 1, 'eManaTemple'),
  (6, 1, 'eLukyTemple'),
  (7, 1, 'eWealthTemple'),
  (8, 1, 'eResistTemple'),
  (9, 1, 'eAltar'),
  (10, 1, 'eAtkRobot');
INSERT INTO interactive_sub_terrain_pool_templete (id, main_id, type) VALUES
  (1, 1, 'eColumn');
INSERT INTO hint_templete (id, floor_index, detail, detail_en, is_showed, is_entry_show) VALUES
  (1, 1, 'Open the cells to find the exit.', 'Open the cells to find the exit.', 0, 1);

-- NPCs, special scenes, side areas, arena, events
INSERT INTO npc_templete (id, type, name, name_en, detail, detail_en, appear_rate, prefab_name, interval_min) VALUES
  (1, 'eEquipTradeNpc', 'EquipTradeNpc', 'EquipTradeNpc', 'EquipTradeNpc', 'EquipTradeNpc', 0.5, 'npc_1', 3),
  (2, 'ePropTradeNpc', 'PropTradeNpc', 'PropTradeNpc', 'PropTradeNpc', 'PropTradeNpc', 0.5, 'npc_2', 3),
  (3, 'eEquipFurnaceNpc', 'EquipFurnaceNpc', 'EquipFurnaceNpc', 'EquipFurnaceNpc', 'EquipFurnaceNpc', 0.5, 'npc_3', 3),
  (4, 'eRuneFurnceNpc', 'RuneFurnceNpc', 'RuneFurnceNpc', 'RuneFurnceNpc', 'RuneFurnceNpc', 0.5, 'npc_4', 3),
  (5, 'eTattooistNpc', 'TattooistNpc', 'TattooistNpc', 'TattooistNpc', 'TattooistNpc', 0.5, 'npc_5', 3),
  (6, 'eCleanerNpc', 'CleanerNpc', 'CleanerNpc', 'CleanerNpc', 'CleanerNpc', 0.5, 'npc_6', 3),
  (7, 'eSkillTradeNpc', 'SkillTradeNpc', 'SkillTradeNpc', 'SkillTradeNpc', 'SkillTradeNpc', 0.5, 'npc_7', 3);
INSERT INTO npc_distribution_templete (id, min_floor, max_floor, appear_nums) VALUES
  (1, 1, 99, 1);
INSERT INTO npc_group_templete (id, main_id, npc_type, appear_rate) VALUES
  (1, 1, 'eEquipTradeNpc', 0.5),
  (2, 1, 'ePropTradeNpc', 0.5),
  (3, 1, 'eEquipFurnaceNpc', 0.5),
  (4, 1, 'eRuneFurnceNpc', 0.5),
  (5, 1, 'eTattooistNpc', 0.5),
  (6, 1, 'eCleanerNpc', 0.5),
  (7, 1, 'eSkillTradeNpc', 0.5);
INSERT INTO special_scene_templete (id, type, name, name_en, detail, detail_en, max_num) VALUES
  (1, 'eAcid', 'Acid', 'Acid', 'Acid', 'Acid', 1),
  (2, 'eBomb', 'Bomb', 'Bomb', 'Bomb', 'Bomb', 1),
  (3, 'eWitch', 'Witch', 'Witch', 'Witch', 'Witch', 1),
  (4, 'eTomb', 'Tomb', 'Tomb', 'Tomb', 'Tomb', 1),
  (5, 'eVenom', 'Venom', 'Venom', 'Venom', 'Venom', 1),
  (6, 'eDisappearing', 'Disappearing', 'Disappearing', 'Disappearing', 'Disappearing', 1);
INSERT INTO special_scene_distribution_templete (id, min_floor, max_floor, appear_rate) VALUES
  (1, 1, 99, 0.0);
INSERT INTO special_scene_group_templete (id, main_id, special_scene_type) VALUES
  (1, 1, 'eAcid');
INSERT INTO sub_scene_templete (id, min_floor, max_floor, main_type, main_rate) VALUES
  (1, 1, 99, 'eCommon', 0.5);
INSERT INTO sub_scene_group_templete (id, main_id, sub_scene_type) VALUES
  (1, 1, 'eCommon'),
  (2, 1, 'eArena'),
  (3, 1, 'eCarnival'),
  (4, 1, 'eTurnOver');
INSERT INTO arena_templete (id, floor_index, detail, detail_en, name, name_en, deposit, max_common_monster, max_elite_monster) VALUES
  (1, 1, 'Arena 1', 'Arena 1', 'Arena 1', 'Arena 1', 10, 3, 1),
  (2, 2, 'Arena 2', 'Arena 2', 'Arena 2', 'Arena 2', 20, 3, 1),
  (3, 3, 'Arena 3', 'Arena 3', 'Arena 3', 'Arena 3', 30, 3, 1);
INSERT INTO arena_monster_templete (id, arena_id, monster_id) VALUES
  (1, 1, 1),
  (2, 1, 2),
  (3, 2, 1),
  (4, 2, 2),
  (5, 3, 1),
  (6, 3, 2);
INSERT INTO event_templete (id, type, name, name_en, detail, detail_en, trigger_rate, npc_name, conversation_name, is_random, sprite_name, is_in_sub_scene, is_appeared_once) VALUES
  (1, 'eSleepInTent', 'Sleep in the tent', 'Sleep in the tent', 'Sleep in the tent', 'Sleep in the tent', 1.0, 'Npc', 'SleepInTent', 0, 'event_1', 0, 0),
  (2, 'eInDream', 'In a dream', 'In a dream', 'In a dream', 'In a dream', 1.0, 'Npc', 'InDream', 0, 'event_2', 0, 0);
INSERT INTO event_cond_templete (id, event_id, type, cond) VALUES
  (1, 1, 'eUseTent', 1);

-- drops: treasure classes (1 of the monsters, 2 of the elites and bosses, 15 the one the tool panel's Test Tc rolls), their items, gold bags, rune stone drops
INSERT INTO tc_templete (id, type, picks, unique_base, rare_base, magic_base, nodrop_base, name, name_en, detail, detail_en) VALUES
  (1, 'eTc1', 1, 0, 5, 20, 50, 'tc1', 'tc1', 'tc1', 'tc1'),
  (2, 'eTc2', 2, 1, 10, 30, 20, 'tc2', 'tc2', 'tc2', 'tc2'),
  (15, 'eTc3', 1, 0, 0, 0, 0, 'tc15', 'tc15', 'tc15', 'tc15');
INSERT INTO tc_items (id, type, item_prob, tc_id, sub_tc_id, equip_id, gold_id) VALUES
  (1, 'eEquip', 10, 1, 0, 1, 0),
  (2, 'eEquip', 10, 1, 0, 2, 0),
  (3, 'eGold', 50, 1, 0, 0, 1),
  (4, 'eSubTc', 10, 2, 1, 0, 0),
  (5, 'eEquip', 10, 2, 0, 5, 0),
  (6, 'eGold', 50, 2, 0, 0, 2),
  (7, 'eEquip', 10, 15, 0, 4, 0);
INSERT INTO gold_bag_templete (id, price) VALUES
  (1, 10),
  (2, 50);
INSERT INTO rs_templete (id, rs_chip_drop_base, rs_copper_drop_base, rs_sliver_drop_base, rs_gold_drop_base, rs_nodrop_base) VALUES
  (1, 20, 10, 5, 1, 64);

-- the player (user jalravik_001): heroes 5 (active, with its base equipment) and 1, gold, play info, rune stars
INSERT INTO user_active_hero (id, jalravik_id, hero_id) VALUES
  (1, 'jalravik_001', 5);
INSERT INTO user_hero (id, user_id, base_hero_id, level, exp, hp, magic, dex, strength, stamina, intelligence, mf, package_slot_nums, storage_slot_nums, using_backup_weapon) VALUES
  (1, 'jalravik_001', 5, 1, 0, 100, 30, 10, 10, 10, 10, 0, 12, 12, 0),
  (2, 'jalravik_001', 1, 1, 0, 100, 30, 10, 10, 10, 10, 0, 12, 12, 0);
INSERT INTO user_hero_equip (id, user_hero_id, equip_id, equip_quality, equip_name, equip_name_en, equip_magic_type, equip_def, is_equiped, is_backup, equip_slot) VALUES
  (1, 1, 1, 'eNormal', 'Short Sword', 'Short Sword', 'eUnknow', 0, 1, 0, 'eMainHand'),
  (2, 1, 2, 'eNormal', 'Leather Coat', 'Leather Coat', 'eUnknow', 3, 1, 0, 'eChest');
INSERT INTO user_property (id, user_id, token_coins, gold_coins, shared_storage_slot_nums) VALUES
  (1, 'jalravik_001', 5, 100, 0);
INSERT INTO user_play_info (user_id, id, current_level, current_arena_level) VALUES
  ('jalravik_001', 1, 1, 1);
INSERT INTO user_stars (id, user_id, star_main_type, star_sub_type, star_nums) VALUES
  (1, 'jalravik_001', 'eGold', 'eTypeI', 2),
  (2, 'jalravik_001', 'eGold', 'eTypeII', 2),
  (3, 'jalravik_001', 'eGold', 'eTypeIII', 2),
  (4, 'jalravik_001', 'eGold', 'eTypeIV', 2),
  (5, 'jalravik_001', 'eSilver', 'eTypeI', 2),
  (6, 'jalravik_001', 'eSilver', 'eTypeII', 2),
  (7, 'jalravik_001', 'eSilver', 'eTypeIII', 2),
  (8, 'jalravik_001', 'eSilver', 'eTypeIV', 2),
  (9, 'jalravik_001', 'eCopper', 'eTypeI', 2),
  (10, 'jalravik_001', 'eCopper', 'eTypeII', 2),
  (11, 'jalravik_001', 'eCopper', 'eTypeIII', 2),
  (12, 'jalravik_001', 'eCopper', 'eTypeIV', 2),
  (13, 'jalravik_001', 'eFragment', 'eTypeI', 2),
  (14, 'jalravik_001', 'eFragment', 'eTypeII', 2),
  (15, 'jalravik_001', 'eFragment', 'eTypeIII', 2),
  (16, 'jalravik_001', 'eFragment', 'eTypeIV', 2),
  (17, 'jalravik_001', 'eFragment', 'eUnknow', 0);

COMMIT;
