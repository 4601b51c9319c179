// Stand-in for the Unity engine (no rendering, no sound): AudioClip (WAV headers), AudioSource playback clock, AudioListener, UnityWebRequest for local files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum AudioSourceCurveType { CustomRolloff, SpatialBlend, ReverbZoneMix, Spread }
    public enum AudioType { UNKNOWN, MPEG, OGGVORBIS, WAV }

    public class AudioClip : Object
    {
        public int frequency { get; private set; }
        public int channels { get; private set; }
        public int samples { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };

        // WAV: sizes from the header (null when it is not a WAV file); other formats are not decoded and get length 0.
        internal static AudioClip Read(string path)
        {
            var name = Path.GetFileNameWithoutExtension(path);
            if (!path.EndsWith(".wav", StringComparison.OrdinalIgnoreCase)) return Create(name, 0, 2, 44100, false);
            var d = File.ReadAllBytes(path);
            if (d.Length < 12 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE") return null;
            int ch = 0, rate = 0, align = 0;
            for (int i = 12; i + 8 <= d.Length;)
            {
                string id = Encoding.ASCII.GetString(d, i, 4);
                int len = BitConverter.ToInt32(d, i + 4), rest = d.Length - i - 8;
                if (id == "fmt " && rest >= 16) { ch = BitConverter.ToInt16(d, i + 10); rate = BitConverter.ToInt32(d, i + 12); align = BitConverter.ToInt16(d, i + 20); }
                else if (id == "data" && align > 0) return Create(name, (len < 0 || len > rest ? rest : len) / align, ch, rate, false);
                if (len < 0) break;
                i += 8 + len + (len & 1);
            }
            return null;
        }
    }

    public class AudioBehaviour : Behaviour { }

    public class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    // Playing advances with unscaled time in Engine.Step (while the source is active and enabled) and stops at the clip's end; loops wrap.
    public class AudioSource : AudioBehaviour
    {
        internal static readonly List<AudioSource> playing = new List<AudioSource>();
        AudioClip m_clip;
        float m_time, m_volume = 1;
        bool m_paused;
        readonly Dictionary<AudioSourceCurveType, AnimationCurve> m_curves = new Dictionary<AudioSourceCurveType, AnimationCurve>();

        // Assigning a clip stops playback and rewinds.
        public AudioClip clip { get => m_clip; set { Stop(); m_clip = value; } }
        public bool isPlaying { get; private set; }
        public float time { get => m_time; set => m_time = Math.Max(0, value); }
        public int timeSamples
        {
            get => m_clip == null ? 0 : (int)(m_time * m_clip.frequency);
            set => m_time = m_clip == null || m_clip.frequency == 0 ? 0 : (float)value / m_clip.frequency;
        }
        public float volume { get => m_volume; set => m_volume = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1;
        public int priority { get; set; } = 128;
        public bool playOnAwake { get; set; } = true;
        public AudioRolloffMode rolloffMode { get; set; }
        public float dopplerLevel { get; set; } = 1;
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public float spatialBlend { get; set; }
        public float spread { get; set; }

        public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve) => m_curves[type] = curve;
        public AnimationCurve GetCustomCurve(AudioSourceCurveType type) => m_curves.TryGetValue(type, out var c) ? c : new AnimationCurve();

        // Plays from the current time.
        public void Play()
        {
            if (m_clip == null) return;
            isPlaying = true;
            m_paused = false;
            if (!playing.Contains(this)) playing.Add(this);
        }
        public void Stop() { isPlaying = m_paused = false; m_time = 0; }
        public void Pause() { if (isPlaying) { isPlaying = false; m_paused = true; } }
        public void UnPause() { if (m_paused) Play(); }
        /// <summary>
        /// Both overloads do nothing, unlike Unity, which plays the clip once on top of the
        /// source's own clip; isPlaying and time are left as they were.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        internal static void Advance(float dt)
        {
            foreach (var s in playing.ToArray())
            {
                if (s.destroyed || !s.isPlaying) { playing.Remove(s); continue; }
                if (!s.isActiveAndEnabled) continue;
                if (s.m_clip == null) { s.Stop(); continue; }
                float len = s.m_clip.length;
                s.m_time += dt * Math.Abs(s.pitch);
                if (s.m_time < len) continue;
                if (s.loop && len > 0) s.m_time %= len;
                else s.Stop();
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// These have no members here, unlike Unity's AudioMixer and AudioMixerGroup.
    /// </summary>
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler { }

    public class DownloadHandlerAudioClip : DownloadHandler
    {
        /// <summary>
        /// Ignores url and audioType, while Unity decodes by the given type; here AudioClip.Read
        /// chooses WAV parsing from the file extension alone.
        /// </summary>
        public DownloadHandlerAudioClip(string url, AudioType audioType) { }
        public AudioClip audioClip { get; internal set; }
        public static AudioClip GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip;
    }

    // Only file:// URLs are served (read at Send, done at the next frame); others fail as a network error.
    public class UnityWebRequest : IDisposable
    {
        AsyncOperation m_op;
        public UnityWebRequest(string url) { this.url = url; }
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone => m_op != null && m_op.isDone;
        public bool isNetworkError => error != null;
        public bool isHttpError => responseCode >= 400;

        public AsyncOperation Send() => SendWebRequest();
        public AsyncOperation SendWebRequest()
        {
            string path = url != null && url.StartsWith("file://") ? url.Substring(7) : null;
            if (path == null || !File.Exists(path)) error = path == null ? "Cannot connect to destination host" : "Cannot open file " + path;
            else if (downloadHandler is DownloadHandlerAudioClip h) h.audioClip = AudioClip.Read(path);
            return m_op = new AsyncOperation();
        }
        public void Dispose() { }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
            => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerAudioClip(uri, audioType) };
    }
}
