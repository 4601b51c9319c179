/*
 * Plays and tracks every game sound for Lua callers. LoadConfig builds groups, per-name audio
 * entries, 3D settings and channel lists from an XML file. Each play call resolves a logical name
 * to a clip name with GetPlayConfig, gets a CSAudioHandler, and runs SetupAndPlay, which applies
 * play limits, volume and 3D settings and starts the source. AddHandler then registers the handler
 * in AllHandlers and in its group. Update has to be called every frame: it runs fades, advances
 * list and random loops, retires finished one-shots and re-levels groups whose playing state
 * changed. All state is static and shared, and Clear resets the runtime part between scenes.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using SLua;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Object = UnityEngine.Object;

[CustomLuaClass]
public class CSAudioMgr
{
    /// <summary>
    /// Returns the global effect multiplier that every sfx handler's own Volume is scaled by when
    /// its source volume is written.
    /// </summary>
    public static float GetSfxVolume()
    {
        return _sfxVolume;
    }
    /// <summary>
    /// Only a change triggers OnVolumeChanged. That method rescales only sources that are playing
    /// at that moment, so a source that is paused or not yet started keeps its old level until it
    /// is written again.
    /// </summary>
    public static void SetSfxVolume(float v)
    {
        if (_sfxVolume != v)
        {
            _sfxVolume = v;
            OnVolumeChanged();
        }
    }

    public static float GetMusicVolume()
    {
        return _musicVolume;
    }
    /// <summary>
    /// Same rule as SetSfxVolume, but for the multiplier applied to handlers whose IsSfx is false,
    /// such as the BGM.
    /// </summary>
    public static void SetMusicVolume(float v)
    {
        if (_musicVolume != v)
        {
            _musicVolume = v;
            OnVolumeChanged();
        }
    }

    /// <summary>
    /// 启用3D效果
    /// </summary>
    public static void Enable3DSound(bool enable)
    {
        // The flag is read only inside SetupAndPlay, so it affects sounds started later and leaves
        // playing sources as they are. While it is off, 3D calls still position their GameObject,
        // but no distance or spatial settings are applied.
        _isEnabled3DSound = enable;
    }
    /// <summary>
    /// 是否启用3D效果
    /// </summary>
    public static bool IsEnabled3DSound()
    {
        return _isEnabled3DSound;
    }

    /// <summary>
    /// 获取当前播放的BGM
    /// </summary>
    public static string GetCurBgmName()
    {
        return _curBgmName;
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public static void PlayBgm(string name)
    {
        // FadeToStop, StopByHandler and Clear reset the stored name, and after that the same BGM
        // can be started again.
        if (_curBgmName == name)
        {
            // 连续设置同一个BGM则忽略
            return;
        }
        
        // The old handler gets speed 0.8 and destroy-when-done, so it stays registered while it
        // fades and briefly overlaps the new BGM.
        if (_curBgmHandler != null && _curBgmHandler.IsPlaying)
        {
            // 淡出停止之前的BGM
            FadeToStop(_curBgmHandler, 0.8f, false);
        }
        
        // The name is recorded before playback is attempted. If SetupAndPlay fails, the name and
        // the handler still stand, and repeat calls with this name return early until one of the
        // resets runs.
        _curBgmName = name;

        string acName = string.Empty;
        // With no XML entry, config is null and acName is the name itself, so the name is loaded
        // directly as a resource.
        CSAudioConfig config = GetPlayConfig(name, out acName);

        CSAudioHandler handler = CSAudioHandler.GetHandler(HandlerGameObject);
        _curBgmHandler = handler;
        // This must be set before SetupAndPlay, which picks the music multiplier rather than the
        // sfx one from this flag.
        handler.IsSfx = false;
        if(SetupAndPlay(handler, name, acName, config, true, false))
        {
            AddHandler(handler);
        }
    }

    /// <summary>
    /// 获取音效的播放时间
    /// </summary>
    public static float GetSfxTime(string name)
    {
        // Resolves the name the same way playback does, so a random-mode entry may measure a
        // different clip on each call. Returns 0 when the clip does not load.
        string acName = string.Empty;
        GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            AudioClip clip = GetAudioRes(acName);
            return clip != null ? clip.length : 0f;
        }
        return 0f;
    }
    /// <summary>
    /// 播放音效，无特殊配置时返回null，否则返回Handler
    /// </summary>
    public static CSAudioHandler PlayOneShot(string name)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            // A name with no XML entry goes through the shared SimpleHandler source as a
            // fire-and-forget shot. It is never added to AllHandlers, so it obeys no limits, is
            // not faded, and cannot be stopped by name.
            if (config == null)
            {
                // 无特殊配置
                AudioClip clip = GetAudioRes(acName);
                if (clip != null)
                {
                    SimpleHandler.audioSource.PlayOneShot(clip);
                }
            }
            else
            {
                // 有复杂的配置
                CSAudioHandler handler = CSAudioHandler.GetHandler(HandlerGameObject);
                if (SetupAndPlay(handler, name, acName, config, false, false))
                {
                    AddHandler(handler);
                    return handler;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 播放第二层音效，只有在前面已经有音效在播时才有效果。
    /// </summary>
    public static CSAudioHandler PlayTwoShot(string name)
    {
        // Only the first registered handler with this name is inspected.
        CSAudioHandler h = GetHandlerByName(name);

        // With nothing of that name audible, this falls back to an ordinary PlayOneShot and
        // returns its result.
        if (IsHandlerNull(h) || !h.IsPlaying)
        {
            // 如果没有正在播放的音效则由PlayOneShot播放
            return PlayOneShot(name);
        }

        // 如果已经有播这个音效的，则尝试设置第二层播放
        if (!AllTwoShotNames.Contains(name))
        {
            AudioSource source = h.RawgetAudioSource();
            if (source != null)
            {
                AudioClip clip = source.clip;
                if (clip != null)
                {
                    // 获取音效信息
                    float length = clip.length;
                    float time = source.time;
                    float left = length - time;
                    // Example: for a 2 s clip at time 1.2, left is 0.8 > 0.02 and rate is 0.6 >
                    // 0.5, so the name is queued. At time 0.6 the rate is 0.3, nothing is queued,
                    // and the call stays silent.
                    if (left > TwoShotMinLeftTime)
                    {
                        float rate = source.time/length;
                        if (rate > TwoShotMinRate)
                        {
                            // UpdateHandler sees this name when its one-shot finishes and
                            // destroys, then removes it and calls PlayOneShot again, which
                            // produces the second layer.
                            AllTwoShotNames.Add(name);
                        }
                    }
                }
            }
        }
        // Both the queued path and the rejected path return null, so callers get no handle to the
        // second layer.
        return null;
    }
    /// <summary>
    /// 在指定的GameObject位置播放指定音效，返回Handler
    /// </summary>
    public static CSAudioHandler PlayOneShot3D(string name, GameObject obj)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            // The handler is tied to the caller's object, so the sound follows it. With is3D true,
            // the 3D settings are applied when 3D sound is enabled.
            CSAudioHandler handler = CSAudioHandler.GetHandler(obj);
            if (SetupAndPlay(handler, name, acName, config, false, true))
            {
                AddHandler(handler);
                return handler;
            }
        }
        return null;
    }
    /// <summary>
    /// 在指定的位置播放指定音效，返回Handler
    /// </summary>
    public static CSAudioHandler PlayOneShotAtPos(string name, Vector3 pos)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            // Passing null yields a handler without an object. SetupAndPlay then creates a
            // GameObject at pos and marks it for destruction with the handler.
            CSAudioHandler handler = CSAudioHandler.GetHandler(null);
            handler.pos = pos;
            if (SetupAndPlay(handler, name, acName, config, false, true))
            {
                AddHandler(handler);
                return handler;
            }
        }
        return null;
    }
    /// <summary>
    /// 播放循环音效
    /// </summary>
    public static CSAudioHandler PlayLoop(string name)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            CSAudioHandler handler = CSAudioHandler.GetHandler(HandlerGameObject);
            // isLoop true with is3D false: a single-clip entry loops through AudioSource.loop, and
            // list or random entries are chained by UpdateHandler.
            if (SetupAndPlay(handler, name, acName, config, true, false))
            {
                AddHandler(handler);
                return handler;
            }
        }
        return null;
    }
    /// <summary>
    /// 在新的2D物体位置播放循环音效
    /// </summary>
    public static CSAudioHandler PlayLoop2D(string name, GameObject obj)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            CSAudioHandler handler = CSAudioHandler.GetHandler(obj);
            // Same as PlayLoop but on the caller's object. is3D stays false, so no 3D settings are
            // applied even though the object has a position.
            if (SetupAndPlay(handler, name, acName, config, true, false))
            {
                AddHandler(handler);
                return handler;
            }
        }
        return null;
    }
    /// <summary>
    /// 在新的3D物体位置播放循环音效
    /// </summary>
    public static CSAudioHandler PlayLoop3D(string name, GameObject obj)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            CSAudioHandler handler = CSAudioHandler.GetHandler(obj);
            // Looping on the caller's object with 3D settings applied when enabled.
            if (SetupAndPlay(handler, name, acName, config, true, true))
            {
                AddHandler(handler);
                return handler;
            }
        }
        return null;
    }
    /// <summary>
    /// 在指定位置播放循环音效
    /// </summary>
    public static CSAudioHandler PlayLoopAtPos(string name, Vector3 pos)
    {
        string acName = string.Empty;
        CSAudioConfig config = GetPlayConfig(name, out acName);
        if (acName != string.Empty)
        {
            CSAudioHandler handler = CSAudioHandler.GetHandler(null);
            // The position is set before SetupAndPlay so that the GameObject it creates is placed
            // there.
            handler.pos = pos;
            if (SetupAndPlay(handler, name, acName, config, true, true))
            {
                AddHandler(handler);
                return handler;
            }
        }
        return null;
    }

    /// <summary>
    /// 立即设置音频音量
    /// </summary>
    public static void SetHandlerVolume(CSAudioHandler handler, float volume)
    {
        // Volume holds the handler's own level, and the source gets that level times the global
        // sfx or music multiplier. Example: 0.5 with music at 0.8 gives a source volume of 0.4.
        handler.Volume = volume;
        handler.audioSource.volume = volume*(handler.IsSfx? _sfxVolume : _musicVolume);
        // Clearing IsFading also cancels any destroy-at-end fade, because UpdateHandler destroys a
        // handler only when a fade finishes.
        handler.IsFading = false;
    }

    /// <summary>
    /// 平滑渐变音量
    /// </summary>
    public static void FadeHandlerVolume(CSAudioHandler handler, float toVolume, float speed, bool destroyWhenDone)
    {
        // The handler stores the target, the speed and the destroy flag. UpdateHandler then moves
        // Volume by speed times unscaled delta each frame.
        handler.FadeVolume(toVolume, speed, destroyWhenDone);
    }

    /// <summary>
    /// 淡出并停止音频播放
    /// </summary>
    public static CSAudioHandler FadeToStop(CSAudioHandler handler, float speed, bool isDetach = false)
    {
        if (handler == _curBgmHandler)
        {
            // 如果是BGM的Handler则清除当前BGM名字，以便可以重新PlayBgm()
            _curBgmName = string.Empty;
        }
        
        // Detaching applies only to handlers whose GameObject the manager does not own. Playback
        // moves to a new owned GameObject at the same position, so the fade-out survives if the
        // caller's object goes away.
        if (isDetach && !handler.NeedDestroyGameObject)
        {
            CSAudioHandler clone = CSAudioHandler.GetHandler(new GameObject() { name = handler.audioSource.clip.name, transform = {position = handler.gameObject.transform.position}});
            clone.Config = handler.Config;
            clone.Group = handler.Group;
            clone.GroupConfig = handler.GroupConfig;
            clone.NeedDestroyGameObject = true;
            clone.IsPlaying = true;
            // It also takes over the name (whose play count it releases), the master and the level.
            clone.AudioName = handler.AudioName;
            clone.IsSfx = handler.IsSfx;
            clone.Volume = handler.Volume;

            AudioSource cloneSource = clone.audioSource;
            AudioSource srcSource = handler.audioSource;
            cloneSource.clip = srcSource.clip;
            // Copying timeSamples keeps the fade-out continuous from the same sample instead of
            // restarting the clip.
            cloneSource.timeSamples = srcSource.timeSamples;
            cloneSource.loop = srcSource.loop;
            cloneSource.volume = srcSource.volume;
            cloneSource.rolloffMode = srcSource.rolloffMode;
            cloneSource.dopplerLevel = srcSource.dopplerLevel;
            cloneSource.minDistance = srcSource.minDistance;
            cloneSource.maxDistance = srcSource.maxDistance;
            cloneSource.spatialBlend = srcSource.spatialBlend;
            if (cloneSource.rolloffMode == AudioRolloffMode.Custom)
            {
                // A custom rolloff has to be copied as a curve, because the mode alone does not
                // carry its shape.
                cloneSource.SetCustomCurve(AudioSourceCurveType.CustomRolloff, srcSource.GetCustomCurve(AudioSourceCurveType.CustomRolloff));
            }
            
            // The original is unregistered directly, not through OnHandlerDestroy, so its group
            // and per-name counts are not released here. The clone, marked playing and under the
            // same name, releases them when it is destroyed.
            srcSource.Stop();
            handler.IsPlaying = false;
            AllHandlers.Remove(handler);
            if (handler.Group != null)
            {
                handler.Group.PlayingHandler.Remove(handler);
            }
            
            cloneSource.Play();
            
            AddHandler(clone);
            // The fade starts from the copied Volume and destroys the clone and its owned
            // GameObject at zero.
            clone.FadeVolume(0, speed, true);

            return clone;
        }
        else
        {
            // An owned object is faded in place. Its GameObject is destroyed with it when the fade
            // ends.
            handler.FadeVolume(0, speed, true);
            return handler;
        }
    }
    /// <summary>
    /// 停止音频播放
    /// </summary>
    public static void StopByHandler(CSAudioHandler handler)
    {
        if (handler == _curBgmHandler)
        {
            // 如果是BGM的Handler则清除当前BGM名字，以便可以重新PlayBgm()
            _curBgmName = string.Empty;
        }
        // Unregistered handlers are ignored, so stopping twice does nothing. DestroyHandler does
        // not remove the handler itself: removal and the release of play counts happen in
        // OnHandlerDestroy.
        if (AllHandlers.Contains(handler))
        {
            DestroyHandler(handler);
        }
    }

    /// <summary>
    /// 停止指定名字的音频播放，只停第一个
    /// </summary>
    public static void StopByName(string name)
    {
        // AllHandlers keeps start order, so the match is the oldest registered handler with this
        // name.
        CSAudioHandler handler = GetHandlerByName(name);
        if (handler != null)
        {
            StopByHandler(handler);
        }
    }
    /// <summary>
    /// 停止指定名字的音频播放
    /// </summary>
    public static void StopAllByName(string name)
    {
        // A snapshot array is used because each stop can remove entries from AllHandlers.
        CSAudioHandler[] handlers = GetHandlersByName(name);
        foreach (var handler in handlers)
        {
            StopByHandler(handler);
        }
    }
    /// <summary>
    /// 判断指定的Handler是否为空或已经被销毁
    /// </summary>
    public static bool IsHandlerNull(CSAudioHandler handler)
    {
        // A handler counts as gone when the reference is null or when its own IsDestroyed flag is
        // set.
        return handler == null || handler.IsDestroyed;
    }
    /// <summary>
    /// 获得Handler中的AudioSource
    /// </summary>
    public static AudioSource GetHandlerAudioSource(CSAudioHandler handler)
    {
        if (!IsHandlerNull(handler))
        {
            return handler.RawgetAudioSource();
        }
        return null;
    }
    /// <summary>
    /// 查找指定名字的Handler
    /// </summary>
    public static CSAudioHandler GetHandlerByName(string name)
    {
        for (int i = 0; i < AllHandlers.Count; i++)
        {
            CSAudioHandler handler = AllHandlers[i];
            if (handler.GetAudioName() == name)
            {
                return handler;
            }
        }
        return null;
    }
    /// <summary>
    /// 查找指定名字的Handler数组
    /// </summary>
    public static CSAudioHandler[] GetHandlersByName(string name)
    {
        var list = new List<CSAudioHandler>();
        for (int i = 0; i < AllHandlers.Count; i++)
        {
            CSAudioHandler handler = AllHandlers[i];
            if (handler.GetAudioName() == name)
            {
                list.Add(handler);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// 游戏暂停，音频也暂停播放
    /// </summary>
    public static void OnGamePause(bool isPause)
    {
        // While FadeAudioListener is running, pause changes are ignored so they do not fight the
        // fade.
        if (_isFadingAudioListener)
        {
            return;
        }
        
        // This mutes through the global listener volume instead of pausing, so sources keep
        // advancing silently while the game is paused.
        AudioListener.volume = isPause ? 0 : 1;
    }

    /// <summary>
    /// 渐变控制总音量
    /// </summary>
    public static void FadeAudioListener(float toVolume, float speed)
    {
        // Update moves AudioListener.volume toward the target by speed per unscaled second.
        // Example: from 1 to 0.2 at speed 0.4 takes 2 s. OnGamePause is ignored until the target
        // is reached.
        _isFadingAudioListener = true;
        _fadingAudioListenerVolume = toVolume;
        _fadingAudioListenerSpeed = speed;
    }

    //===========================================================================
    // 渠道处理
    //===========================================================================
    /// <summary>
    /// 获取某个标识对应的渠道
    /// </summary>
    public static int GetChannel(string key)
    {
        int channel = 0;
        // TryGetValue leaves 0 for an unknown key, so channel 0 is the default. A channel number
        // indexes the ChannelAudioNames lists in the order of the config's channel elements.
        AllChannels.TryGetValue(key, out channel);
        return channel;
    }
    /// <summary>
    /// 设置某个标识对应的渠道，会尝试在这个渠道没有正在播放的音频，会替换成新渠道的音频
    /// </summary>
    public static void SetChannel(string key, int channel)
    {
        int oldChannel = GetChannel(key);
        if (oldChannel == channel)
        {
            return;
        }

        // The new channel is stored before any switching, so sounds started later resolve against
        // it even when nothing playing is switched.
        AllChannels[key] = channel;

        // BGM处理
        if (key == "bgm")
        {
            // Only the current BGM handler is switched for the "bgm" key, through a crossfade.
            // Other handlers carrying that key are left alone because of the return.
            SetBgmChannel(key, channel, oldChannel);
            return;
        }
        // 其它音频处理
        for (int i = 0; i < AllHandlers.Count; i++)
        {
            CSAudioHandler h = AllHandlers[i];
            if (IsHandlerNull(h)) continue;
            if (h.Config == null) continue;
            if (h.Config.ChannelKey != key) continue;
            // Only playing sources are switched. A stopped or finished one picks up the new
            // channel the next time it resolves a clip.
            if (!h.audioSource.isPlaying) continue; // 如果不是正在播放的则不需要切换

            AudioClip curClip = h.audioSource.clip;
            if (curClip == null) continue;
            // Within 2 s of the end of the current clip no switch is made, so a swap does not land
            // right at the end.
            if (h.audioSource.time > curClip.length - 2) continue; // 太接近完结的结尾就不切换了

            // 找到对应的名字
            AudioClip newClip = null;
            // The lists are matched by position: the current clip's index in the old channel list
            // chooses the clip at that index in the new list. Example: old [a,b], new [c,d],
            // playing b, so d is loaded.
            List<string> oldList = h.Config.ChannelAudioNames[oldChannel];
            List<string> newList = h.Config.ChannelAudioNames[channel];
            for (int j = 0; j < oldList.Count; j++)
            {
                if (oldList[j] == curClip.name)
                {
                    newClip = GetAudioRes(newList[j]);
                    break;
                }
            }
            if (newClip == null) continue;

            float time = h.audioSource.time;
            // The new clip may be shorter. If the saved time is within 2 s of its end, the loaded
            // clip is released with DestroyAudioRes and the old clip keeps playing.
            if (time > newClip.length - 2) // 太接近完结的结尾就不切换了
            {
                DestroyAudioRes(newClip);
                continue;
            }

            // The clip is swapped in place on the same handler, and playback resumes at the saved
            // time, so counts and fades are untouched.
            h.audioSource.clip = newClip;
            h.audioSource.time = time;
            h.audioSource.Play();
        }
    }
    // 渠道的BGM音频有些不同，如果正在淡进淡出，则还是要保持
    static void SetBgmChannel(string key, int channel, int oldChannel)
    {
        // Each guard returns silently, so the stored channel still changes while the running BGM
        // keeps its clip.
        if (IsHandlerNull(_curBgmHandler)) return;
        if (_curBgmHandler.Config == null) return;
        if (_curBgmHandler.Config.ChannelKey != key) return;
        if (!_curBgmHandler.audioSource.isPlaying) return;

        AudioClip curClip = _curBgmHandler.audioSource.clip;
        if (curClip == null) return;
        if (_curBgmHandler.audioSource.time > curClip.length - 2) return; // 太接近完结的结尾就不切换了

        // 找到对应的名字
        string newName = string.Empty;
        // Uses the same position matching as SetChannel. An empty newName means the current clip
        // is not found in the old list.
        List<string> oldList = _curBgmHandler.Config.ChannelAudioNames[oldChannel];
        List<string> newList = _curBgmHandler.Config.ChannelAudioNames[channel];
        for (int j = 0; j < oldList.Count; j++)
        {
            if (oldList[j] == curClip.name)
            {
                newName = newList[j];
                break;
            }
        }
        if (newName == string.Empty) return;

        AudioClip newClip = GetAudioRes(newName);
        if (newClip == null) return;

        float time = _curBgmHandler.audioSource.time;
        if (time > newClip.length - 2) // 太接近完结的结尾就不切换了
        {
            DestroyAudioRes(newClip);
            return;
        }

        // 重新设置BGM
        CSAudioConfig config = _curBgmHandler.Config;

        // 淡出停止之前的BGM; FadeToStop clears the name, which the new handler keeps.
        string bgmName = _curBgmName;
        FadeToStop(_curBgmHandler, 1);
        _curBgmName = bgmName;

        // A fresh handler crossfades with the old one, which fades out at speed 1, instead of
        // swapping the clip on a source that may be fading.
        CSAudioHandler handler = CSAudioHandler.GetHandler(HandlerGameObject);
        _curBgmHandler = handler;
        handler.IsSfx = false;
        // The saved BGM name is the logical name, so play counts and later PlayBgm checks stay
        // under the same name, while newName selects the clip.
        if (SetupAndPlay(handler, _curBgmName, newName, config, true, false))
        {
            AddHandler(handler);

            // SetupAndPlay has already started the clip from the beginning, so the time is set and
            // Play is issued again to continue where the old channel was.
            handler.audioSource.time = time;
            handler.audioSource.Play();

            // Overrides any fade-in that SetupAndPlay began: the new BGM rises from 0 to its
            // group-derived level at speed 1, about one second from silence to full.
            float toVolume = GetHandlerVolume(handler, false);
            handler.Volume = 0;
            handler.audioSource.volume = 0;
            FadeHandlerVolume(handler, toVolume, 1f, false);
        }
    }

    //===========================================================================
    // 配置文件
    //===========================================================================
    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadConfig()
    {
        // Configs and group runtime objects are rebuilt from scratch. Registered handlers keep
        // references to the previous group and config objects.
        AllConfigs.Clear();
        AllGroupConfigs.Clear();
        AllGroups.Clear();
        All3DConfigs.Clear();
        AllAudioCurves.Clear();

        GameObject curveObj = ResourceMgr.GetInstance().Instantiate("CustomAudioCurves") as GameObject;
        // The curve table is replaced by the one on the component of the instantiated prefab, then
        // the instance is destroyed. The earlier Clear only empties the old table.
        AllAudioCurves = curveObj.GetComponent<AnimCurveDict>().m_curves;
        Object.Destroy(curveObj);

        // 加载XML配置
        byte[] data = GameRoot.GetFileContent("AudioConfig.xml");
        var xml = new XmlDocument();
        // With no resolver, the parser does not fetch external entities or DTDs while loading the
        // config text.
        xml.XmlResolver = null;
        xml.LoadXml(Encoding.UTF8.GetString(data));

        XmlNode allNode = null;
        for (int i = 0; i < xml.ChildNodes.Count; i++)
        {
            if (xml.ChildNodes[i].Name == "allconfigs")
            {
                allNode = xml.ChildNodes[i];
            }
        }
        XmlNode groupsNode = null;
        XmlNode config3dNode = null;
        // The loops below dereference allNode, groupsNode and config3dNode, so the file must
        // contain an allconfigs root with both groups and config3d children.
        for (int i = 0; i < allNode.ChildNodes.Count; i++)
        {
            if (allNode.ChildNodes[i].Name == "groups")
            {
                groupsNode = allNode.ChildNodes[i];
            }
            else if (allNode.ChildNodes[i].Name == "config3d")
            {
                config3dNode = allNode.ChildNodes[i];
            }
        }

        // 加载3D配置
        for (int i = 0; i < config3dNode.ChildNodes.Count; i++)
        {
            XmlNode node = config3dNode.ChildNodes[i];
            // Elements other than config are skipped. Every numeric attribute is required except
            // curve, and a repeated name overwrites the earlier entry.
            if (node.Name != "config") continue;

            XmlAttribute nameAttr = node.Attributes["name"];
            XmlAttribute dopplerLevel = node.Attributes["dopplerLevel"];
            XmlAttribute minDistance = node.Attributes["minDistance"];
            XmlAttribute maxDistance = node.Attributes["maxDistance"];
            XmlAttribute spatialBlend = node.Attributes["spatialBlend"];
            XmlAttribute spread = node.Attributes["spread"];
            XmlAttribute curve = node.Attributes["curve"];

            string name = nameAttr.Value;
            CSAudio3DConfig config = new CSAudio3DConfig();
            config.DopplerLevel = (float) double.Parse(dopplerLevel.Value);
            config.MinDistance = (float) double.Parse(minDistance.Value);
            config.MaxDistance = (float) double.Parse(maxDistance.Value);
            config.SpatialBlend = (float) double.Parse(spatialBlend.Value);
            config.Spread = (float) double.Parse(spread.Value);
            if (curve != null)
            {
                config.CurveKey = curve.Value;
            }
            // The key "default" is what SetupAndPlay looks up for names that have no XML entry.
            All3DConfigs[name] = config;
        }

        // 加载组配置
        for (int i = 0; i < groupsNode.ChildNodes.Count; i++)
        {
            XmlNode node = groupsNode.ChildNodes[i];
            if (node.Name != "group") continue;

            XmlAttribute nameAttr = node.Attributes["name"];
            XmlAttribute baseVolumeAttr = node.Attributes["baseVolume"];
            XmlAttribute maxCountAttr = node.Attributes["maxCount"];
            XmlAttribute maxCountActionAttr = node.Attributes["maxCountAction"];
            XmlAttribute bgmAttr = node.Attributes["bgm"];
            XmlAttribute sfxAttr = node.Attributes["sfx"];

            // Add throws on a duplicate group name. Attributes left out keep the defaults of
            // CSAudioGroupConfig.
            string name = nameAttr.Value;
            CSAudioGroupConfig config = new CSAudioGroupConfig();
            config.GroupId = name;
            if (baseVolumeAttr != null)
            {
                config.BaseVolume = (float)double.Parse(baseVolumeAttr.Value);
            }
            if (maxCountAttr != null)
            {
                config.MaxPlayCount = int.Parse(maxCountAttr.Value);
            }
            if (maxCountActionAttr != null)
            {
                // Only the value "stop" is recognised. Any other value leaves the default action.
                if (maxCountActionAttr.Value == "stop")
                {
                    config.MaxCountAction = EAudioMaxCountAction.StopPrevious;
                }
            }
            if (bgmAttr != null)
            {
                // The sfx attribute is read after bgm, so it wins when both are present. Example:
                // bgm="true" gives IsSfx false, but adding sfx="true" makes it true again.
                config.IsSfx = bgmAttr.Value != "true";
            }
            if (sfxAttr != null)
            {
                config.IsSfx = sfxAttr.Value != "false";
            }
            AllGroupConfigs.Add(name, config);

            CSAudioGroup group = new CSAudioGroup();
            group.GroupId = name;
            AllGroups.Add(name, group);

            for (int h = 0; h < node.ChildNodes.Count; h++)
            {
                XmlNode childNode = node.ChildNodes[h];
                if (childNode.Name == "modify")
                {
                    // 受到影响的组
                    string groupName = childNode.Attributes["group"].Value;
                    // A modify element says that while this group plays, the named group's volume
                    // is multiplied by vol. It is stored here from this group's side and turned
                    // around after all groups are read.
                    float vol = (float) double.Parse(childNode.Attributes["volume"].Value);
                    if (config.AffectedVolumeModifyGroups == null)
                    {
                        config.AffectedVolumeModifyGroups = new Dictionary<string, float>();
                    }
                    config.AffectedVolumeModifyGroups.Add(groupName, vol);
                }
                else if (childNode.Name == "audio")
                {
                    // The name is required. AllConfigs.Add below throws when two audio entries
                    // share a name, even across groups.
                    string auName = childNode.Attributes["name"].Value;

                    XmlAttribute modeAttr = childNode.Attributes["mode"];
                    XmlAttribute auAttr = childNode.Attributes["audios"];
                    XmlAttribute auMaxCountAttr = childNode.Attributes["maxCount"];
                    XmlAttribute auMaxCountActionAttr = childNode.Attributes["maxCountAction"];
                    XmlAttribute intervalAttr = childNode.Attributes["interval"];
                    XmlAttribute fadeInAttr = childNode.Attributes["fadeInTime"];
                    XmlAttribute config3dAttr = childNode.Attributes["config3d"];
                    XmlAttribute channelAttr = childNode.Attributes["channelKey"];

                    CSAudioConfig auConfig = new CSAudioConfig();
                    auConfig.AudioName = auName;
                    auConfig.GroupId = name;
                    if (auMaxCountAttr != null)
                    {
                        auConfig.MaxPlayCount = int.Parse(auMaxCountAttr.Value);
                    }
                    if (auMaxCountActionAttr != null)
                    {
                        if (auMaxCountActionAttr.Value == "stop")
                        {
                            auConfig.MaxCountAction = EAudioMaxCountAction.StopPrevious;
                        }
                    }
                    if (modeAttr != null)
                    {
                        if (modeAttr.Value == "list")
                        {
                            auConfig.PlayMode = CSAudioConfig.EPlayMode.List;
                        }
                        else if (modeAttr.Value == "random")
                        {
                            auConfig.PlayMode = CSAudioConfig.EPlayMode.Random;
                        }
                    }
                    if (auAttr != null)
                    {
                        auConfig.AudioNames = new List<string>();
                        // Entries are split on commas and trimmed, so "a, b" gives the names a and
                        // b.
                        string[] splits = auAttr.Value.Split(',');
                        foreach (var split in splits)
                        {
                            auConfig.AudioNames.Add(split.Trim());
                        }
                    }
                    if (intervalAttr != null)
                    {
                        string[] splits = intervalAttr.Value.Split(',');
                        // One value gives a fixed wait before each next clip of a loop. With two
                        // or more, UpdateHandler picks a random wait between the first two.
                        auConfig.Intervals = new float[splits.Length];
                        for (int j = 0; j < splits.Length; j++)
                        {
                            auConfig.Intervals[j] = (float)double.Parse(splits[j]);
                        }
                    }
                    if (fadeInAttr != null)
                    {
                        // Seconds. SetupAndPlay and PlayNextAudio turn it into the fade speed
                        // 1/FadeInTime.
                        auConfig.FadeInTime = (float)double.Parse(fadeInAttr.Value);
                    }
                    if (config3dAttr != null)
                    {
                        auConfig.Config3DKey = config3dAttr.Value;
                    }
                    if (channelAttr != null)
                    {
                        auConfig.ChannelKey = channelAttr.Value;
                    }

                    // 通道处理
                    for (int j = 0; j < childNode.ChildNodes.Count; j++)
                    {
                        var channelNode = childNode.ChildNodes[j];
                        if (channelNode.Name == "channel")
                        {
                            if (auConfig.ChannelAudioNames == null)
                            {
                                auConfig.ChannelAudioNames = new List<List<string>>();
                            }
                            XmlAttribute channelAudiosAttr = channelNode.Attributes["audios"];
                            if (channelAudiosAttr != null)
                            {
                                var list = new List<string>();
                                string[] splits = channelAudiosAttr.Value.Split(',');
                                foreach (var split in splits)
                                {
                                    list.Add(split.Trim());
                                }
                                auConfig.ChannelAudioNames.Add(list);
                            }
                        }
                    }

                    // These checks only log. The entry is still added, and GetPlayConfig would
                    // index into the missing list at play time.
                    if (auConfig.ChannelKey == string.Empty)
                    {
                        if (auConfig.PlayMode == CSAudioConfig.EPlayMode.Random)
                        {
                            if (auConfig.AudioNames == null || auConfig.AudioNames.Count == 0)
                            {
                                Common.LogError("Audio: " + auName + " has no random list");
                            }
                        }
                        else if (auConfig.PlayMode == CSAudioConfig.EPlayMode.List)
                        {
                            if (auConfig.AudioNames == null || auConfig.AudioNames.Count == 0)
                            {
                                Common.LogError("Audio: " + auName + " has no list");
                            }
                        }
                    }
                    if (auConfig.ChannelKey != string.Empty && auConfig.ChannelAudioNames == null)
                    {
                        Common.LogError("Audio: " + auName + " has no channel audios");
                    }

                    AllConfigs.Add(auName, auConfig);
                }
            }
        }

        // 处理组配置数据
        foreach (var groupName in AllGroupConfigs.Keys)
        {
            CSAudioGroupConfig config = AllGroupConfigs[groupName];
            if (config.AffectedVolumeModifyGroups != null)
            {
                foreach (var affectedGroupName in config.AffectedVolumeModifyGroups.Keys)
                {
                    CSAudioGroupConfig affectedConfig = AllGroupConfigs[affectedGroupName];
                    if (affectedConfig.VolumeModifyGroups == null)
                    {
                        affectedConfig.VolumeModifyGroups = new Dictionary<string, float>();
                    }
                    affectedConfig.VolumeModifyGroups.Add(groupName, config.AffectedVolumeModifyGroups[affectedGroupName]);
                }
            }
        }

        // Set only after a full load, so a parse exception leaves this flag unchanged.
        CSEnvSoundMgr.IsActive = true;
    }

    static GameObject HandlerGameObject
    {
        get
        {
            // Unity's null check is also true after the object is destroyed, so a new shared
            // object is created. DontDestroyOnLoad keeps 2D sounds alive across scene loads.
            if (_HandlerObj == null)
            {
                _HandlerObj = new GameObject("2DAudioHandler");
                Object.DontDestroyOnLoad(_HandlerObj);
            }
            return _HandlerObj;
        }
    }
    static CSAudioHandler SimpleHandler
    {
        get
        {
            // Created on first use on the shared object and never added to AllHandlers, so Update,
            // Clear and StopAllSfx never touch it. Its level follows the sfx multiplier through
            // OnVolumeChanged.
            if (_2dSimpleHandler == null)
            {
                _2dSimpleHandler = CSAudioHandler.GetHandler(HandlerGameObject);
                _2dSimpleHandler.audioSource.volume = _sfxVolume;
            }
            return _2dSimpleHandler;
        }
    }

    /// <summary>
    /// 清除所有缓存，主要在切换场景的时候用
    /// </summary>
    [DoNotToLua]
    public static void Clear()
    {
        {
            // Each handler is stopped from a snapshot, because stopping removes entries from
            // AllHandlers.
            CSAudioHandler[] allHandlers = AllHandlers.ToArray();
            for (int i = 0; i < allHandlers.Length; i++)
            {
                StopByHandler(allHandlers[i]);
            }
        }

        // Group runtime objects, per-name play counts and pending two-shots are dropped, while
        // AllConfigs, AllGroupConfigs and the 3D settings stay loaded.
        AllGroups.Clear();
        AllAudioPlayInfos.Clear();
        _curBgmName = string.Empty;
        _curBgmHandler = null;
        AllTwoShotNames.Clear();
    }
    [DoNotToLua]
    public static void AddHandler(CSAudioHandler handler)
    {
        // AllHandlers and PlayingHandler keep insertion order, so index 0 of a group's list is its
        // oldest sound, which StopPrevious stops first.
        AllHandlers.Add(handler);
        if (handler.Group != null)
        {
            handler.Group.PlayingHandler.Add(handler);
        }
    }
    static bool SetupAndPlay(CSAudioHandler handler, string audioName, string clipName, CSAudioConfig config, bool isLoop, bool is3D)
    {
        // A null config, meaning a name with no XML entry, gives no group, so limits and group
        // volume are skipped.
        CSAudioGroup group = GetGroup(config);

        handler.AudioName = audioName;
        // The per-name counter is created on first use, so the limits below can read it. It counts
        // this name across all handlers.
        CSAudioPlayInfo playInfo = GetPlayInfo(audioName, true);

        handler.Group = group;
        if (config != null)
        {
            // If the group id has no config, TryGetValue writes null into GroupConfig, which skips
            // the group limit below.
            AllGroupConfigs.TryGetValue(config.GroupId, out handler.GroupConfig);
        }
        handler.Config = config;

        if (handler.Config != null)
        {
            // -1 means unlimited. Example: MaxPlayCount 2 with two playing: Ignore rejects the
            // third, and StopPrevious stops the oldest handler with this name first.
            if (handler.Config.MaxPlayCount != -1 && playInfo.PlayCount >= handler.Config.MaxPlayCount)
            {
                if (handler.Config.MaxCountAction == EAudioMaxCountAction.Ignore)
                {
                    // 超出最大播放次数则忽略
                    return false;
                }
                else
                {
                    for (int i = 0; i < AllHandlers.Count; i++)
                    {
                        CSAudioHandler other = AllHandlers[i];
                        if (other.AudioName == audioName)
                        {
                            StopByHandler(other);
                            break;
                        }
                    }
                }
            }
        }
        // The group limit is checked after the per-name one, so both can stop an older sound for
        // the same call.
        if (handler.GroupConfig != null && handler.Group != null)
        {
            if (handler.GroupConfig.MaxPlayCount != -1 && handler.Group.PlayCount >= handler.GroupConfig.MaxPlayCount)
            {
                if (handler.GroupConfig.MaxCountAction == EAudioMaxCountAction.Ignore)
                {
                    // 超出最大播放次数则忽略
                    return false;
                }
                else if (handler.GroupConfig.MaxCountAction == EAudioMaxCountAction.StopPrevious)
                {
                    if (handler.Group.PlayingHandler.Count > 0)
                    {
                        // 停止之前的Handler
                        StopByHandler(handler.Group.PlayingHandler[0]);
                    }
                }
            }
        }

        // A missing clip returns false after any limit-driven stops have already happened, and the
        // handler is not registered.
        AudioClip clip = GetAudioRes(clipName);
        if (clip == null)
        {
            return false;
        }

        if (is3D)
        {
            // Only handlers without an object, from the AtPos calls, get an owned GameObject.
            // NeedDestroyGameObject makes DestroyHandler remove it later.
            if (handler.gameObject == null)
            {
                handler.gameObject = new GameObject();
                handler.gameObject.name = audioName;
                handler.gameObject.transform.position = handler.pos;
                handler.NeedDestroyGameObject = true;
            }
        }

        AudioSource source = handler.audioSource;
        if (is3D && _isEnabled3DSound)
        {
            // Names without XML settings use the "default" 3D entry. A configured name uses its
            // own key, and an unknown key applies nothing.
            string configKey = "default";
            if (handler.Config != null)
            {
                configKey = handler.Config.Config3DKey;
            }

            CSAudio3DConfig config3D = null;
            if (All3DConfigs.TryGetValue(configKey, out config3D))
            {
                Setup3DAudioSource(source, config3D);
            }
        }

        handler.IsLoop = isLoop;
        handler.Volume = GetHandlerVolume(handler, handler.IsSfx);
        source.volume = handler.Volume*(handler.IsSfx ? _sfxVolume : _musicVolume);

        source.clip = clip;
        bool loop = isLoop;
        if (loop && handler.Config != null)
        {
            var mode = handler.Config.PlayMode;
            // List and random loops must not use AudioSource.loop: the source has to stop at the
            // end of each clip so UpdateHandler can pick and start the next one.
            if (mode == CSAudioConfig.EPlayMode.List || mode == CSAudioConfig.EPlayMode.Random)
            {
                loop = false;
            }
        }
        source.loop = loop;
        source.Play();

        if (handler.Group != null)
        {
            // The group's first playing sound marks it dirty, so UpdateGroup re-levels the groups
            // this one turns down.
            if (handler.Group.PlayCount == 0)
            {
                // 第一个正在播放的Handler，设置状态为dirty以进行音量计算
                handler.Group.IsHasPlayingStateDirty = true;
            }
            handler.Group.PlayCount++;
        }
        // Counters rise only on success. OnHandlerDestroy lowers them for handlers still marked
        // playing.
        playInfo.PlayCount++;
        handler.IsPlaying = true;

        if (handler.Config != null && handler.Config.FadeInTime > 0)
        {
            // The target level is kept and the source restarts from silence. Example: FadeInTime
            // 0.5 gives speed 2, reaching the level in half a second of unscaled time.
            float toVolume = handler.Volume;
            handler.Volume = 0;
            handler.audioSource.volume = 0;
            FadeHandlerVolume(handler, toVolume, 1.0f/handler.Config.FadeInTime, false);
        }

        return true;
    }
    [DoNotToLua]
    public static void OnHandlerDestroy(CSAudioHandler handler)
    {
        // Handlers that are not registered, or were already removed, leave all counts alone, so a
        // second destroy cannot decrement twice.
        if (AllHandlers.Contains(handler))
        {
            if (handler.IsPlaying)
            {
                if (handler.Group != null)
                {
                    handler.Group.PlayCount--;
                    if (handler.Group.PlayCount == 0)
                    {
                        // 最后一个正在播放的Handler，设置状态为dirty以进行音量计算
                        handler.Group.IsHasPlayingStateDirty = true;
                    }
                }
                // isCreate is false, so a name whose counter was dropped by Clear does not get a
                // new one here.
                CSAudioPlayInfo audioInfo = GetPlayInfo(handler.AudioName, false);
                if (audioInfo != null)
                {
                    audioInfo.PlayCount--;
                }
            }
            // The handler leaves both lists whether it was playing or not.
            AllHandlers.Remove(handler);
            if (handler.Group != null)
            {
                handler.Group.PlayingHandler.Remove(handler);
            }
        }
    }


    static void OnVolumeChanged()
    {
        SimpleHandler.audioSource.volume = SimpleHandler.Volume * _sfxVolume;
        CSAudioHandler[] allHandlers = AllHandlers.ToArray();
        for (int i = 0; i < allHandlers.Length; i++)
        {
            CSAudioHandler handler = allHandlers[i];
            // Handlers whose GameObject is already gone are skipped. UpdateHandler destroys them
            // on its next pass.
            if (handler.gameObject == null)
            {
                continue;
            }
            AudioSource source = handler.audioSource;

            if (source.isPlaying)
            {
                source.volume = handler.Volume*(handler.IsSfx ? _sfxVolume : _musicVolume);
            }
        }
    }
    /// <summary>
    /// Listener fade state: while the flag is set, Update moves AudioListener.volume toward the
    /// target by the speed each unscaled second, and OnGamePause is ignored.
    /// </summary>
    static bool _isFadingAudioListener = false;
    static float _fadingAudioListenerVolume = 0;
    static float _fadingAudioListenerSpeed = 0;

    [DoNotToLua]
    public static void Update(LuaState L)
    {
        // Unscaled time keeps fades running while Time.timeScale is 0, for example during a pause.
        float delta = Time.unscaledDeltaTime;

        if (AllHandlers.Count > 0)
        {
            // Walks backwards so handlers removed as they finish do not cause skips.
            for (int i = AllHandlers.Count - 1; i >= 0; i--)
            {
                CSAudioHandler handler = AllHandlers[i];
                UpdateHandler(L, handler, delta);
            }
        }

        // Groups are walked every frame, but UpdateGroup acts only on groups marked dirty.
        foreach (var group in AllGroups.Values)
        {
            UpdateGroup(L, group, delta);
        }

        if (_isFadingAudioListener)
        {
            // The direction is chosen each frame from the current volume, and the step is clamped
            // so the target is hit exactly and the fade ends.
            if (AudioListener.volume > _fadingAudioListenerVolume)
            {
                float toVol = AudioListener.volume - _fadingAudioListenerSpeed*delta;
                if (toVol <= _fadingAudioListenerVolume)
                {
                    toVol = _fadingAudioListenerVolume;
                    _isFadingAudioListener = false;
                }
                AudioListener.volume = toVol;
            }
            else
            {
                float toVol = AudioListener.volume + _fadingAudioListenerSpeed*delta;
                if (toVol >= _fadingAudioListenerVolume)
                {
                    toVol = _fadingAudioListenerVolume;
                    _isFadingAudioListener = false;
                }
                AudioListener.volume = toVol;
            }
        }
    }
    static void UpdateHandler(LuaState L, CSAudioHandler handler, float delta)
    {
        // A GameObject destroyed elsewhere, such as the caller's object for a 3D sound, is
        // detected here, and the handler is released.
        if (handler.gameObject == null)
        {
            DestroyHandler(handler);
            return;
        }

        AudioSource source = handler.audioSource;
        // Inactive or disabled sources are skipped entirely, so their fades and loop timers pause
        // too.
        if (!source.gameObject.activeInHierarchy) return;
        if (!source.enabled) return;

        // A source that is not playing and not looping has finished its clip. Single-clip loops
        // use source.loop and never reach this branch.
        if (!source.isPlaying && !source.loop)
        {
            // 播放结束
            if (handler.IsLoop)
            {
                if (handler.Config != null && handler.Config.Intervals != null)
                {
                    // The first frame after a clip ends picks a wait, and later frames count it
                    // down. The countdown uses scaled Time.deltaTime, unlike fades, so it stops
                    // while timeScale is 0.
                    if (handler.TimeToNext > 0)
                    {
                        handler.TimeToNext -= Time.deltaTime;
                        if (handler.TimeToNext <= 0)
                        {
                            handler.TimeToNext = 0;
                            PlayNextAudio(handler, handler.Config);
                        }
                    }
                    else
                    {
                        // 重新计算下一次播放的时间
                        float toNext = 0f;
                        if (handler.Config.Intervals.Length == 1)
                        {
                            toNext = handler.Config.Intervals[0];
                        }
                        else
                        {
                            // Example: Intervals [3,5] waits a random 3 to 5 s between clips. Any
                            // values after the first two are ignored.
                            toNext = UnityEngine.Random.Range(handler.Config.Intervals[0], handler.Config.Intervals[1]);
                        }
                        handler.TimeToNext = toNext;
                    }
                }
                else
                {
                    PlayNextAudio(handler, handler.Config);
                }
            }
            else
            {
                // 单次播放状态的的Handler要销毁
                string name = handler.AudioName;
                DestroyHandler(handler);

                // 处理2层播放
                if (AllTwoShotNames.Contains(name))
                {
                    AllTwoShotNames.Remove(name);
                    PlayOneShot(name);
                }
                return;
            }
        }

        if (handler.IsFading)
        {
            // 音乐渐变
            if (handler.Volume > handler.FadeToVolume)
            {
                // Example: Volume 1 fading to 0 at speed 0.8 with delta 0.016 gives 0.9872. The
                // step is clamped at the target, which ends the fade.
                float toVol = handler.Volume - handler.FadeSpeed*delta;
                if (toVol <= handler.FadeToVolume)
                {
                    toVol = handler.FadeToVolume;
                    handler.IsFading = false;
                }
                handler.Volume = toVol;
            }
            else
            {
                float toVol = handler.Volume + handler.FadeSpeed*delta;
                if (toVol >= handler.FadeToVolume)
                {
                    toVol = handler.FadeToVolume;
                    handler.IsFading = false;
                }
                handler.Volume = toVol;
            }

            // The global sfx or music multiplier is applied again every fade step, so a volume
            // setting changed during a fade takes effect.
            source.volume = handler.Volume*(handler.IsSfx ? _sfxVolume : _musicVolume);
            // Handlers faded by FadeToStop are destroyed only once the fade completes. Until then
            // they stay registered and counted as playing.
            if (handler.DestroyWhenDoneFade && !handler.IsFading)
            {
                DestroyHandler(handler);
            }
        }
    }

    static void UpdateGroup(LuaState L, CSAudioGroup group, float delta)
    {
        if (group.IsHasPlayingStateDirty)
        {
            group.IsHasPlayingStateDirty = false;

            // 第一个/最后一个 正在播放的音频被加进来，这会导致影响音量的组的播放音量做变化
            CSAudioGroupConfig config = AllGroupConfigs[group.GroupId];
            if (config.AffectedVolumeModifyGroups != null)
            {
                foreach (var key in config.AffectedVolumeModifyGroups.Keys)
                {
                    CSAudioGroup g = GetGroup(key);
                    CSAudioGroupConfig cfg = AllGroupConfigs[key];
                    if (g != null)
                    {
                        foreach (var h in g.PlayingHandler)
                        {
                            // Sounds already fading out to be destroyed keep fading to zero and
                            // are not raised again.
                            if (h.IsFading && h.DestroyWhenDoneFade)
                            {
                                continue;
                            }
                            float toVol = GetHandlerVolume(h, cfg.IsSfx);
                            // A fade already in progress is retargeted so the two fades do not
                            // conflict. A handler at rest gets a fade at speed 2, about half a
                            // second across the full range.
                            if (h.IsFading)
                            {
                                h.FadeToVolume = toVol;
                            }
                            else
                            {
                                CSAudioMgr.FadeHandlerVolume(h, toVol, 2, false);
                            }
                        }
                    }
                }
            }
        }
    }
    static void DestroyHandler(CSAudioHandler handler)
    {
        // OnDestroy belongs to the handler. The manager only destroys the GameObject when it
        // created that object itself.
        handler.OnDestroy();
        
        if (handler.NeedDestroyGameObject && handler.gameObject != null)
        {
            // DestroyImmediate removes the object in the same frame, before later handlers in the
            // Update pass are processed.
            Object.DestroyImmediate(handler.gameObject);
        }
    }

    static CSAudioConfig GetPlayConfig(string name, out string acName)
    {
        CSAudioConfig config = null;
        // No entry: acName is the name and null is returned, so callers load the name directly
        // with no limits.
        if (AllConfigs.TryGetValue(name, out config))
        {
			if (config.ChannelKey == string.Empty)
			{
				// Random picks a uniform index into AudioNames. List starts at its first entry,
				// and later clips come from PlayNextAudio. Any other mode plays the entry's own
				// AudioName.
				if (config.PlayMode == CSAudioConfig.EPlayMode.Random)
				{
					int index = UnityEngine.Random.Range(0, config.AudioNames.Count);
					acName = config.AudioNames[index];
				}
				else if (config.PlayMode == CSAudioConfig.EPlayMode.List)
				{
					acName = config.AudioNames[0];
				}
				else
				{
					acName = config.AudioName;
				}
			}
			else
			{
				// With a channel key, the list of the current channel is used, chosen at random in
				// random mode and otherwise by its first entry.
				int channel = GetChannel(config.ChannelKey);
				var list = config.ChannelAudioNames[channel];
				if (config.PlayMode == CSAudioConfig.EPlayMode.Random)
				{
					int index = UnityEngine.Random.Range(0, list.Count);
					acName = list[index];
				}
				else
				{
					acName = list[0];
				}
			}
            return config;
        }
        acName = name;
        return null;
    }
    static void PlayNextAudio(CSAudioHandler handler, CSAudioConfig config)
    {
        List<string> audioNames = config.AudioNames;
        if (config != null && config.ChannelKey != string.Empty)
        {
            audioNames = config.ChannelAudioNames[GetChannel(config.ChannelKey)];
        }
        if (config.PlayMode == CSAudioConfig.EPlayMode.List)
        {
            // List mode wraps around. Example: with three names, index 2 advances to 3 and resets
            // to 0.
            handler.AudioIndex++;
            if (handler.AudioIndex >= audioNames.Count)
            {
                handler.AudioIndex = 0;
            }
        }
        else if (config.PlayMode == CSAudioConfig.EPlayMode.Random)
        {
            handler.AudioIndex = UnityEngine.Random.Range(0, audioNames.Count);
            // 随机播放，必须和上次播放的不一样
            if (handler.audioSource.clip != null)
            {
                string lastAudioName = handler.audioSource.clip.name;
                if (audioNames[handler.AudioIndex] == lastAudioName)
                {
                    // The scan moves forward cyclically to the first different name. Example:
                    // [a,b,c] with last clip b and a roll of 1 lands on index 2, c. If every name
                    // equals the last clip, the roll stands.
                    for (int i = 1; i < audioNames.Count; i++)
                    {
                        int index = (handler.AudioIndex + i)%audioNames.Count;
                        if (audioNames[index] != lastAudioName)
                        {
                            handler.AudioIndex = index;
                            break;
                        }
                    }
                }
            }
        }

        // The source is restarted with the next clip and source.loop stays false, so UpdateHandler
        // runs again when this clip ends.
        AudioClip clip = GetAudioRes(audioNames[handler.AudioIndex]);
        handler.audioSource.clip = clip;
        handler.audioSource.Play();

        // 循环播放时也执行声音的淡入
        if (config != null && config.FadeInTime > 0)
        {
            // Each chained clip fades in again from silence up to the handler's current Volume,
            // not to a fresh group level.
            float toVolume = handler.Volume;
            handler.Volume = 0;
            handler.audioSource.volume = 0;
            FadeHandlerVolume(handler, toVolume, 1.0f/handler.Config.FadeInTime, false);
        }
    }

    static CSAudioGroup GetGroup(string groupId)
    {
        CSAudioGroup group = null;
        // TryGetValue leaves null for an unknown id, or for any id after Clear has emptied
        // AllGroups.
        AllGroups.TryGetValue(groupId, out group);
        return group;
    }
    static CSAudioGroup GetGroup(CSAudioConfig config)
    {
        if (config != null && config.GroupId != null)
        {
            return GetGroup(config.GroupId);
        }
        return null;
    }
    static CSAudioPlayInfo GetPlayInfo(string name, bool isCreate)
    {
        CSAudioPlayInfo info = null;
        // SetupAndPlay creates counters and OnHandlerDestroy only reads them, so stopping never
        // creates entries.
        if (!AllAudioPlayInfos.TryGetValue(name, out info))
        {
            if (isCreate)
            {
                info = new CSAudioPlayInfo();
                info.AudioName = name;
                AllAudioPlayInfos.Add(name, info);
            }
        }
        return info;
    }
    static AudioClip GetAudioRes(string name)
    {
        // A debug clip registered with ResourceMgr takes priority over the normal resource of the
        // same name.
        AudioClip debugClip = ResourceMgr.CheckDebugAudioClip(name);
        if (debugClip != null)
        {
            return debugClip;
        }

        // The cast returns null when the loaded object is missing or is not an AudioClip.
        // SetupAndPlay rejects playback in that case.
        return ResourceMgr.GetInstance().Load(name) as AudioClip;
    }
    static void DestroyAudioRes(AudioClip clip)
    {
        // Used only to release a clip that channel switching loaded and then chose not to play.
        Object.Destroy(clip);
    }

    static void Setup3DAudioSource(AudioSource audioSource, CSAudio3DConfig config3D)
    {
        bool useLinearRolloff = true;
        // A curve key that names a loaded curve gives a custom rolloff. An empty or unknown key
        // falls back to linear rolloff.
        if (config3D.CurveKey != string.Empty)
        {
            AnimationCurve curve = null;
            if (AllAudioCurves.TryGetValue(config3D.CurveKey, out curve))
            {
                audioSource.rolloffMode = AudioRolloffMode.Custom;
                audioSource.SetCustomCurve(AudioSourceCurveType.CustomRolloff, curve);
                useLinearRolloff = false;
            }
        }
        if (useLinearRolloff)
        {
            audioSource.rolloffMode = AudioRolloffMode.Linear;
        }
        // Distance and spatial values are copied from the 3D entry as they are. FadeToStop's clone
        // copies most of them, but not spread.
        audioSource.dopplerLevel = config3D.DopplerLevel;
        audioSource.minDistance = config3D.MinDistance;
        audioSource.maxDistance = config3D.MaxDistance;
        audioSource.spatialBlend = config3D.SpatialBlend;
        audioSource.spread = config3D.Spread;
    }

    static float GetHandlerVolume(CSAudioHandler handler, bool isSfx)
    {
        // Sounds without a group config play at full level 1, scaled later only by the global
        // multiplier.
        float v = 1;
        
        CSAudioGroupConfig groupConfig = handler.GroupConfig;
        if (groupConfig != null)
        {
            // A muted group returns 0 before anything else, so sounds started while muted begin
            // silent.
            if (handler.Group.Mute)
            {
                return 0;
            }
            v *= groupConfig.BaseVolume;
            if (groupConfig.VolumeModifyGroups != null)
            {
                foreach (var groupName in groupConfig.VolumeModifyGroups.Keys)
                {
                    CSAudioGroup modifyGroup = null;
                    if (AllGroups.TryGetValue(groupName, out modifyGroup))
                    {
                        // A modifier applies only while its source group has a playing sound.
                        // Example: base 0.8 with a playing group that has factor 0.5 gives 0.4,
                        // and several active modifiers multiply together.
                        if (modifyGroup.PlayCount > 0)
                        {
                            v *= groupConfig.VolumeModifyGroups[groupName];
                        }
                    }
                }
            }
        }
        return v;
    }

    public static void StopGroupByName(string groupName)
    {
        CSAudioGroup group = GetGroup(groupName);
        if (group == null) return;

        // Walks backwards because each stop can remove the handler from PlayingHandler.
        for (int i = group.PlayingHandler.Count - 1; i >= 0; i--)
        {
            StopByHandler(group.PlayingHandler[i]);
        }
    }
    public static void MuteGroup(string groupName, bool mute)
    {
        CSAudioGroup group = GetGroup(groupName);
        if (group == null) return;

        group.Mute = mute;
        // Each playing sound fades to its recomputed level, 0 when muted or its normal level when
        // unmuted, at speed 0.5: about two seconds across the full range.
        for (int i = 0; i < group.PlayingHandler.Count; i++)
        {
            CSAudioHandler h = group.PlayingHandler[i];
            h.FadeVolume(GetHandlerVolume(h, h.IsSfx), 0.5f, false);
        }
    }

    public static void StopAllSfx(float fadeTime)
    {
        // Walks backwards because immediate stops remove entries from AllHandlers.
        for (int i = AllHandlers.Count - 1; i >= 0; i--)
        {
            CSAudioHandler h = AllHandlers[i];
            if (h.IsSfx)
            {
                if (h.IsPlaying)
                {
                    if (fadeTime <= 0)
                    {
                        StopByHandler(h);
                    }
                    else
                    {
                        // Example: fadeTime 0.5 gives speed 2. Sounds in the SimpleHandler shot
                        // path are not registered and keep playing.
                        FadeToStop(h, 1 / fadeTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every registered handler in start order. Play, stop and lookups by name walk this list.
    /// </summary>
    static List<CSAudioHandler> AllHandlers = new List<CSAudioHandler>();
    /// <summary>
    /// 3D settings keyed by their config name. "default" is used for names without an XML entry.
    /// </summary>
    static Dictionary<string, CSAudio3DConfig> All3DConfigs = new Dictionary<string, CSAudio3DConfig>();
    static Dictionary<string, CSAudioConfig> AllConfigs = new Dictionary<string, CSAudioConfig>();
    /// <summary>
    /// Runtime group state: play counts, playing handlers and mute. Emptied by Clear and rebuilt by
    /// LoadConfig.
    /// </summary>
    static Dictionary<string, CSAudioGroup> AllGroups = new Dictionary<string, CSAudioGroup>();
    static Dictionary<string, CSAudioGroupConfig> AllGroupConfigs = new Dictionary<string, CSAudioGroupConfig>();
    /// <summary>
    /// Per-name play counts used by MaxPlayCount, dropped by Clear.
    /// </summary>
    static Dictionary<string, CSAudioPlayInfo> AllAudioPlayInfos = new Dictionary<string, CSAudioPlayInfo>();
    static Dictionary<string, AnimationCurve> AllAudioCurves = new Dictionary<string, AnimationCurve>();
    /// <summary>
    /// Channel number per key. A key that was never set reads as channel 0.
    /// </summary>
    static Dictionary<string, int> AllChannels = new Dictionary<string, int>();

    static float _sfxVolume = 1f;
    static float _musicVolume = 1f;
    static GameObject _HandlerObj;
    static CSAudioHandler _2dSimpleHandler;
    static bool _isEnabled3DSound = false;

    /// <summary>
    /// The current BGM's logical name and its handler. PlayBgm uses the name to ignore repeats, and
    /// the stop paths clear it.
    /// </summary>
    static string _curBgmName = string.Empty;
    static CSAudioHandler _curBgmHandler = null;

    /// <summary>
    /// Thresholds for PlayTwoShot: more than this fraction of the clip must have played, and more
    /// than TwoShotMinLeftTime seconds must remain.
    /// </summary>
    public static float TwoShotMinRate = 0.5f;
    public static float TwoShotMinLeftTime = 0.02f;
    /// <summary>
    /// Names waiting to be played again when their current one-shot ends, at most one entry per
    /// name.
    /// </summary>
    static HashSet<string> AllTwoShotNames = new HashSet<string>();
}
