/*
 * Keeps one persistent audio object that plays named background tracks and one-shot or looping
 * sound effects, each clip loaded by name from Resources through GameData path lookups. Background
 * tracks are extra AudioSource components on this object, registered by name in m_bgSources with
 * an AudioBackgroundMusic record of their unscaled volume. Most PlayXxxBg methods first stop every
 * track outside their keep list, then start their own. Effects each get a new GameObject holding
 * an AudioSource and an AudioEffect. Every source volume set here is the requested volume times
 * the matching GameData setting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioManager : Singleton2Mono<AudioManager>
{
    //背景音乐列表
    private Dictionary<string, AudioBackgroundMusic> m_bgSources = new Dictionary<string, AudioBackgroundMusic>();

    /// <summary>
    /// Clip cache shared by PlaySoundFX, PlayMonsterSound, PlayPropSound and PlaySoundFx. Keys are
    /// bare names, so a clip first loaded from one resource folder is returned to later callers
    /// whatever folder they would have used.
    /// </summary>
    private Dictionary<string, AudioClip> m_soundFXClips = new Dictionary<string, AudioClip>();

    /// <summary>
    /// When another instance is already registered, this one destroys its GameObject; otherwise it
    /// registers itself and persists across scene loads. Destroy is deferred and AudioListener
    /// volume and pause are engine-wide, so both branches apply them from GameData.
    /// </summary>
    private void Awake()
    {
        if (Singleton2Mono<AudioManager>.instance != null
            && Singleton2Mono<AudioManager>.instance != this)
        {
            GameObject.Destroy(this.gameObject);
        }
        else
        {
            Singleton2Mono<AudioManager>.SetIntance(this);

            GameObject.DontDestroyOnLoad(this.gameObject);
        }

        AudioListener.volume = GameData.GetMusicVolume(true);
        AudioListener.pause = GameData.GetMusicMute();
    }

    private void Update()
    {
			if(DevelopmentInfo.buildType == BuildType.eIndiecade
			   || DevelopmentInfo.buildType == BuildType.ePlayer
			   || DevelopmentInfo.buildType == BuildType.eGameConnection
			   || DevelopmentInfo.buildType == BuildType.eIGF
            ){
                return;
            }
    }

    /// <summary>
    /// Creates or reuses the named track and returns its source. A new track loads its clip through
    /// GameData's background path; an existing one only gets its volume reset. The record keeps the
    /// unscaled volume: asking for 0.8 with a music setting of 0.5 gives source volume 0.4 and
    /// originVolume 0.8.
    /// </summary>
    private AudioSource PlayBG(string fileName, float volume, bool loop = true, bool play = true)
    {
        AudioSource source = null;

        if (!m_bgSources.ContainsKey(fileName))
        {
            AudioClip tmpclip = Resources.Load(GameData.GetBackgroundMusicStr(fileName)) as AudioClip;

            source = gameObject.AddComponent<AudioSource>();

            source.clip = tmpclip;
            source.volume = volume * GameData.GetMusicVolume(true);
            source.loop = loop;

            if (play)
            {
                source.Play();
            }

            AudioBackgroundMusic bgmusic = gameObject.AddComponent<AudioBackgroundMusic>();
            bgmusic.source = source;
            bgmusic.originVolume = volume;

            // Registering before the heartbeat check below ends the recursion: when PlayHeartBg
            // calls in here, GetHeartBg already finds the entry.
            m_bgSources.Add(fileName, bgmusic);
        }
        else
        {

            source = m_bgSources[fileName].source;

            source.volume = volume * GameData.GetMusicVolume(true);

            AudioBackgroundMusic bgmusic = gameObject.AddComponent<AudioBackgroundMusic>();
            bgmusic.source = source;
            bgmusic.originVolume = volume;

            // A track that is already playing is never restarted, so repeated calls don't jump
            // back to its start.
            if (!source.isPlaying && play)
            {
                source.Play();
            }

        }

        // Every call makes sure a looping "heartbeat" track exists at volume 0. The PlayXxxBg
        // methods never keep heartbeat in their keep list, so it is stopped there and recreated by
        // the PlayBG that follows.
        if (GetHeartBg() == null)
        {
            PlayHeartBg();
        }
        
        Debug.Log("AudioManager::Play()");

        return source;
    }

    /// <summary>
    /// Unknown names are ignored; after removal, a later PlayBG with this name builds a fresh
    /// source.
    /// </summary>
    public void StopBG(string bgName)
    {
        if (m_bgSources.ContainsKey(bgName))
        {
            AudioSource source = m_bgSources[bgName].source;

            source.Stop();

            GameObject.Destroy(source);
            m_bgSources.Remove(bgName);
        }
    }

    /// <summary>
    /// Unregistered names do nothing. The fade is carried out by the AudioGradient component added
    /// here, which receives the track record, the volume range, the duration and the destroy-at-end
    /// flag.
    /// </summary>
    public void PlayGradientVolume(string fileName, float fromVolume, float toVolume, float time, bool destoryOnEnd)
    {
        if (m_bgSources.ContainsKey(fileName))
        {
            AudioBackgroundMusic bgMusic = m_bgSources[fileName];
            AudioGradient ag = gameObject.AddComponent<AudioGradient>();
            ag.manager = Singleton2Mono<AudioManager>.instance;
            ag.fileName = fileName;
            ag.music = bgMusic;
            ag.fromVolume = fromVolume;
            ag.toVolume = toVolume;

            ag.time = time;
            ag.destroyOnEnd = destoryOnEnd;
        }
    }

    public void StopBGWithout(string[] fileNames)
    {
        // Keys are copied first because the second loop removes entries from m_bgSources, which a
        // live key enumeration would not allow. Names not registered are simply not found by
        // ArrayList.Remove.
        ArrayList arr = new ArrayList(this.m_bgSources.Keys);
        foreach (string fileName in fileNames)
        {
            arr.Remove(fileName);
        }

        foreach (string i in arr)
        {
            AudioSource source = this.m_bgSources[i].source;

            source.Stop();

            GameObject.Destroy(source);

            m_bgSources.Remove(i);
        }
    }

    public AudioBackgroundMusic GetBgSourceByName(string bgName)
    {
        if (m_bgSources.ContainsKey(bgName))
        {
            return m_bgSources[bgName];
        }
        return null;
    }
    /// <summary>
    /// Null once heartbeat has been stopped, until the next PlayBG recreates it.
    /// </summary>
    public AudioBackgroundMusic GetHeartBg()
    {
        return GetBgSourceByName("heartbeat");
    }

    public void PlayHeartBg()
    {
        PlayBG("heartbeat", 0.0f, true, true);
    }

    /// <summary>
    /// Clear runs after the loop because removing entries while enumerating Values would throw.
    /// </summary>
    public void StopAllBG()
    {
        foreach (AudioBackgroundMusic a in m_bgSources.Values)
        {
            a.source.Stop();
            GameObject.Destroy(a.source);
        }
        m_bgSources.Clear();
    }

    AudioSource Play(AudioClip clip, Transform emitter, bool loop)
    {
        return Play(clip, emitter, 1f, 1f, loop);
    }

    AudioSource Play(AudioClip clip, Transform emitter, float volume, bool loop)
    {
        return Play(clip, emitter, volume, 1f, loop);
    }

    /// <summary>
    /// The new object is parented to emitter so the sound follows it. The source is configured but
    /// not started; callers must call Play. A non-looping object is destroyed after clip.length
    /// seconds, a looping one only with its emitter or by the caller.
    /// </summary>
    AudioSource Play(AudioClip clip, Transform emitter, float volume, float pitch, bool loop)
    {
        // Create an empty game object
        GameObject go = new GameObject("Audio:" + clip.name);
        go.transform.position = emitter.position;
        go.transform.parent = emitter;

        // Create the source
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume * GameData.GetSoundEffectVolume(true);
        source.pitch = pitch;
        source.loop = loop;

        AudioEffect audioeffect = go.AddComponent<AudioEffect>();
        audioeffect.source = source;
        audioeffect.originVolume = volume;

        if (!loop)
        {
            Destroy(go, clip.length);
        }

        return source;
    }

    AudioSource Play(AudioClip clip, Vector3 point, bool loop)
    {
        return Play(clip, point, 1f, 1f, loop);
    }

    AudioSource Play(AudioClip clip, Vector3 point, float volume, bool loop, float delay = 0)
    {
        return Play(clip, point, volume, 1f, loop, delay);
    }

    /// <summary>
    /// A one-shot object lasts for the clip's length after a positive delay, the time its caller
    /// waits before playing it.
    /// </summary>
    AudioSource Play(AudioClip clip, Vector3 point, float volume, float pitch, bool loop, float delay = 0)
    {
        // A null clip, such as a resource that failed to load, returns null and creates nothing.
        if (clip == null)
        {
            return null;
        }
        // Create an empty game object
        GameObject go = new GameObject("Audio:" + clip.name);
        // The object has no parent, which is what lets callers hand it to DontDestroyOnLoad.
        go.transform.position = point;

        // Create the source
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume * GameData.GetSoundEffectVolume(true);
        source.pitch = pitch;
        source.loop = loop;

        AudioEffect audioeffect = go.AddComponent<AudioEffect>();
        audioeffect.source = source;
        audioeffect.originVolume = volume;

        if (!loop)
        {
            // A 2 s clip with delay 1.5 lives 3.5 s; a negative delay is clamped to 0, so it lives
            // 2 s.
            Destroy(go, clip.length + Mathf.Max(delay, 0f));
        }

        return source;
    }

    /// <summary>
    /// Takes the clip from the cache or loads it through GameData's sound-effect path; only
    /// successful loads are cached, so a missing resource is looked up again next call. The source
    /// is started here, after delay seconds when delay is positive, and returned so looping effects
    /// can be stopped later.
    /// </summary>
    AudioSource PlaySoundFX(string name, float volume, bool dontDestroyOnLoad = false, bool loop = false, float delay = 0)
    {
        AudioClip tmpclip;
        if (m_soundFXClips.ContainsKey(name))
        {
            tmpclip = m_soundFXClips[name];
        }
        else
        {
            tmpclip = Resources.Load(GameData.GetSoundEffectStr(name)) as AudioClip;
            if (tmpclip != null) m_soundFXClips[name] = tmpclip;
        }

        AudioSource source = Play(tmpclip, Vector3.zero, volume, loop, delay);
        if (delay > 0)
        {
            source.PlayDelayed(delay);
        }
        else
        {
            source.Play();
        }
        // Keeps the effect object through scene loads so a sound started just before a scene
        // change keeps playing.
        if (dontDestroyOnLoad)
        {
            GameObject.DontDestroyOnLoad(source.gameObject);
        }
        return source;
    }

    /// <summary>
    /// Like PlaySoundFX, but loads from GameData's monster path, never loops, never delays and
    /// returns nothing.
    /// </summary>
    void PlayMonsterSound(string name, float volume)
    {
        AudioClip tmpclip;
        if (m_soundFXClips.ContainsKey(name))
        {
            tmpclip = m_soundFXClips[name];
        }
        else
        {
            tmpclip = Resources.Load(GameData.GetMonsterMusicStr(name)) as AudioClip;
            if (tmpclip != null) m_soundFXClips[name] = tmpclip;
        }

        AudioSource source = Play(tmpclip, Vector3.zero, volume, false);
        source.Play();
    }

    /// <summary>
    /// Prop sounds load from GameData's props path and are always kept across scene loads; delay
    /// both postpones playback and extends the object's lifetime.
    /// </summary>
    public void PlayPropSound(string name, float volume, float delay = 0)
    {
        AudioClip tmpclip;
        if (m_soundFXClips.ContainsKey(name))
        {
            tmpclip = m_soundFXClips[name];
        }
        else
        {
            tmpclip = Resources.Load(GameData.GetPropsMusicStr(name)) as AudioClip;
            if (tmpclip != null) m_soundFXClips[name] = tmpclip;
        }

        AudioSource source = Play(tmpclip, Vector3.zero, volume, false, delay);

        if (delay > 0)
        {
            source.PlayDelayed(delay);
        }
        else
        {
            source.Play();
        }
        GameObject.DontDestroyOnLoad(source.gameObject);
    }

    /// <summary>
    /// Plays a clip the caller already holds. If the cache has a clip under the same name, the
    /// cached one is played instead of the argument; otherwise the argument is cached.
    /// </summary>
    public void PlaySoundFx(AudioClip clip, float volume, bool loop)
    {
        if (clip == null)
        {
            return;
        }

        if (m_soundFXClips.ContainsKey(clip.name))
        {
            clip = m_soundFXClips[clip.name];
        }
        else
        {
            m_soundFXClips[clip.name] = clip;
        }

        AudioSource source = Play(clip, Vector3.zero, volume, loop);

        source.Play();
    }

    public void PlayBattleBg()
    {
        StopBGWithout(new string[] { "middleofnowhere" });

        PlayBG("middleofnowhere", 1f, true, true);
    }

    /// <summary>
    /// Both layers start in the same call so their loops run together; the foreground starts at
    /// volume 0 with originVolume 0 and stays silent until its volume is raised, which
    /// PlayGradientVolume can do.
    /// </summary>
    public void PlayBattleBg2()
    {
        StopBGWithout(new string[] { "Rainning_Heart_BG", "Rainning_Heart_FG" });

        PlayBG("Rainning_Heart_BG", 1f, true, true);
        PlayBG("Rainning_Heart_FG", 0f, true, true);
    }

    public void PlayBattleBg3()
    {
        StopBGWithout(new string[] { "NT1" });

        PlayBG("NT1", 1f, true, true);
    }

    public void PlayMenuBg()
    {
        StopBGWithout(new string[] { "Desertsound" });

        PlayBG("Desertsound", 1f, true, true);
    }

    /// <summary>
    /// Same layering as PlayBattleBg2: mainbg2 starts silent alongside mainbg.
    /// </summary>
    public void PlayMainBg()
    {
        StopBGWithout(new string[] { "mainbg", "mainbg2" });

        PlayBG("mainbg", 1f, true, true);
        PlayBG("mainbg2", 0f, true, true);
    }

    public void PlayArenaBg()
    {
       StopBGWithout(new string[] { "Arena1" });
       PlayBG("Arena1", 1f, true, true);
    }

    public void PlayBurg1Bg()
    {
        StopBGWithout(new string[] { "newsroom" });

        PlayBG("newsroom", 0.8f, true, true);
    }
    
    /// <summary>
    /// With stopOther false the track is layered over whatever is already playing.
    /// </summary>
    public void PlayIntothegrooveBg(bool stopOther)
    {
        if (stopOther)
        {
            StopBGWithout(new string[] { "intothegroove" });
        }
        
        PlayBG("intothegroove", 1f, true, true);
    }

    public void PlayLv11Bg(bool stopOther)
    {
        if (stopOther)
        {
            StopBGWithout(new string[] { "LV10" });
        }

        PlayBG("LV10", 1f, true, true);
    }

    public void PlayLv20Bg(bool stopOther)
    {
        if (stopOther)
        {
            StopBGWithout(new string[] { "20bgm" });
        }

        PlayBG("20bgm", 1f, true, true);
    }

    public void PlayLv40Bg(bool stopOther)
    {
        if (stopOther)
        {
            StopBGWithout(new string[] { "DC41" });
        }

        PlayBG("DC41", 1f, true, true);
    }

    /// <summary>
    /// Both tracks are registered unstarted, then M1 starts now and M2 is scheduled on the DSP
    /// clock for M1's end, so M2's loop follows without a gap: a 30 s M1 puts M2 at dspTime + 30.
    /// Heartbeat still starts, since PlayHeartBg asks for playback.
    /// </summary>
    public void PlayLv50Bg()
    {
        StopAllBG();
        AudioSource source1 = PlayBG("M1", 0.5f, false, false);
        AudioSource source2 = PlayBG("M2", 0.5f, true, false);
        source1.Play();
        source2.PlayScheduled(AudioSettings.dspTime + source1.clip.length);
    }

    IEnumerator DelayPalyM2(float delay, AudioSource source)
    {
        yield return new WaitForSeconds(delay);
        source.enabled = true;
    }

    public void PlayPhysicalAttackMonster()
    {
        PlaySoundFX("hit_g", 1f);
    }

    public void PlayPhysicalAttackMonsterDie()
    {
        PlaySoundFX("monster_dead", 1f);
    }

    public void PlayPhysicalCriticalMonster()
    {
        PlaySoundFX("hit_c", 1f);
    }

    public void PlayMagicAttackMonster()
    {
        PlaySoundFX("hit_m", 1f);
    }

    public void PlayMagicAttackMonsterDie()
    {
        PlaySoundFX("monster_dead", 1f);
    }

    public void PlayMagicCriticalMonster()
    {
        PlaySoundFX("hit_c", 1f);
    }

    public void PlayLvlUP()
    {
        PlaySoundFX("level_up", 1f);
    }

    public void PlayPickBox()
    {
        PlaySoundFX("pick_box", 1f);
    }

    public void PlayDownStare()
    {
       PlaySoundFX("down_stare", 1f);
    }

    public void PlayDrinkMagicBottle1()
    {
        PlaySoundFX("mbottle1", 1f);
    }

    public void PlayDrinkMagicBottle2()
    {
        PlaySoundFX("mbottle2", 1f);
    }

    public void PlayDrinkMagicBottle3()
    {
        PlaySoundFX("mbottle3", 1f);
    }

    public void PlayOpenMask()
    {
        PlaySoundFX("block_break", 1f);
    }

    public void PlayOpenMaskWM()
    {
        PlaySoundFX("block_break_wm", 1f);
    }

    public void PlayOpenMaskWT()
    {
        PlaySoundFX("block_break_wt", 1f);
    }

    public void PlayOpenMaskWA()
    {
        PlaySoundFX("block_break_wa", 1f);
    }

    public void PlayOpenMaskWE()
    {
        PlaySoundFX("elite_appear", 1f);
    }
    public void PlaySkillBleed()
    {
        PlaySoundFX("bleed_in", 1f);
    }
    public void PlaySkillStun()
    {
        PlaySoundFX("Stun1", 1f);
    }

    public void PlayOpenBackpack()
    {
        PlaySoundFX("menu_o", 1f);
    }

    public void PlayCloseBackpack()
    {
       PlaySoundFX("menu_c", 1f);
    }

    public void PlayWearing()
    {
        PlaySoundFX("item_wear", 1f);
    }

    public void PlaySlotClick()
    {
        PlaySoundFX("slot_click", 1f);
    }

    public void PlayHeroDie()
    {
    }

    public void PlayShowAlertView()
    {
        PlaySoundFX("pop_window", 1f);
    }

    public void PlayArenaIn()
    {
        PlaySoundFX("arena_in", 1f);
    }

    public void PlayArenaWin()
    {
        PlaySoundFX("arena_win", 1f);
    }

    public void PlayAttackMonsterMiss()
    {
        PlaySoundFX("hit_miss", 1f);
    }

    public void PlayAttackHeroMiss()
    {
        PlaySoundFX("player_miss", 1f);
    }
    public void PlayAttackBlock()
    {
        PlaySoundFX("block", 1f);
    }
    public void PlayManaRunout()
    {
        PlaySoundFX("mana_ranout", 1f);
    }

    public void PlayNotEnoughMana()
    {
        PlaySoundFX("hit_m_runout", 1f);
    }

    public void PlayHuh()
    {
        PlaySoundFX("huh", 1f);
    }

    public void PlayMp2Hp()
    {
        PlaySoundFX("mp2hp", 1f);
    }

    /// <summary>
    /// The only wrapper here that passes dontDestroyOnLoad, so this effect survives a scene load.
    /// </summary>
    public void PlayBattleBegin()
    {
        PlaySoundFX("battle_begin", 1f, true);
    }

    public void PlayLv11Begin()
    {
        PlaySoundFX("lv10_begin", 1f);
    }

    public void PlayLv20Begin()
    {
        PlaySoundFX("20bg_begin", 1f); 
    }
    public void PlayLv40Begin()
    {
        PlaySoundFX("40begin", 1f); 
    }
    /// <summary>
    /// Monster cries play at half volume from GameData's monster path.
    /// </summary>
    public void PlayMonsterCry(string fileName)
    {
        PlayMonsterSound(fileName, 0.5f);
    }

    public void PlayMoneySold()
    {
       PlaySoundFX("moneysound", 1f);
    }

    public void PlayWrong()
    {
       PlaySoundFX("wrong", 1f);
    }

    public void PlayScoreChange()
    {
        PlaySoundFX("9points", 1f);
    }
    /// <summary>
    /// Looping effect: Play never schedules its destruction, so the returned source is the caller's
    /// handle for stopping it.
    /// </summary>
    public AudioSource PlayPinPom()
    {
        return PlaySoundFX("pimpom", 1f,false,true);
    }
    public void PlaySucceedGeniusAdd()
    {
        PlaySoundFX("gifts", 1f);
    }

    public void PlayButtonChoose()
    {
        PlaySoundFX("chooseSound", 0.5f);
    }

    public void PlayConfirmSound()
    {
        PlaySoundFX("buttonaccept", 1f);
    }

    public void PlayCancelSound()
    {
        PlaySoundFX("buttondnd", 1f);
    }
    public void PlayTemplePalaceSound()
    {
        PlaySoundFX("TempleSound", 1f);
    }
    public void PlayTrapSound()
    {
        PlaySoundFX("spike2", 1f);
    }
    public void PlaySheepSound()
    {
        PlaySoundFX("sheepsound", 1f);
    }
    public void PlayRedCrossSound()
    {
        PlaySoundFX("redcross", 1f);
    }
    public void PlayFuranceSucceed()
    {
        PlaySoundFX("anvil", 1f);
    }
    public void PlayFuranceFailed()
    {
        PlaySoundFX("anvilff", 1f);
    }
    public void PlayTurnOverRight()
    {
        PlaySoundFX("flipsound4", 1f);
    }
    public void PlayFireRain1()
    {
        PlaySoundFX("ms3_1", 1f);
    }
    public void PlayFireRain2()
    {
        PlaySoundFX("ms3_2", 1f);
    }
    public void PlayFireRain3()
    {
        PlaySoundFX("ms3_3", 1f);
    }
    /// <summary>
    /// As with every prop sound, the delayed object is kept across scene loads.
    /// </summary>
    public void PlayShieldBroken(float delay)
    {
        PlayPropSound("shield6", 1f, delay);
    }
    /// <summary>
    /// Looping like PlayPinPom; the caller must stop the returned source.
    /// </summary>
    public AudioSource PlayXXGSkill2Sound()
    {
       return PlaySoundFX("bat2", 1f, false, true);
    }
    public AudioSource PlayTiktok()
    {
        return PlaySoundFX("tiktok", 1f, false, true);
    }

    public void PlayKillGodSound1()
    {
        PlaySoundFX("killa1", 1f);
    }
    public void PlayKillGodSound2()
    {
        PlaySoundFX("killa2", 1f);
    }
    public void PlayKillGodSound3()
    {
        PlaySoundFX("killa3", 1f);
    }

    public void PlayPropGetSound()
    {
        PlaySoundFX("item_get", 1f);
    }
    /// <summary>
    /// The object's lifetime grows by the same delay, so the delayed clip is not cut off.
    /// </summary>
    public void PlayGetHintSound(float delay)
    {
        PlaySoundFX("scrolls", 1f, false, false, delay);
    }
    public void PlayGetTomb()
    {
        PlaySoundFX("tomb", 1f);
    }

    public void PlayAvatarClick()
    {
        PlaySoundFX("avatar_click",1f);
    }
    public void PlayAvatarClickSuprise()
    {
        PlaySoundFX("avatar_click_suprise",1f);
    }
    public void PlayThrowEquip()
    {
        PlaySoundFX("drop", 1f);
    }
    public void PlayAttackShield()
    {
        PlaySoundFX("m_breakshield", 1f);
    }
    public void PlayCalculateScoreEnd()
    {
        PlaySoundFX("point11", 1f);
    }
    public void PlayPickUpRuneStone()
    {
        PlaySoundFX("runestone", 1f);
    }
	
	public void PlayThunder(){
        PlaySoundFX("thunder", 1f);
	}
}
