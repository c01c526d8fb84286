// Stand-in for the Unity engine's UI (UnityEngine.UI), TextMeshPro (TMPro) and video player (UnityEngine.Video)
// modules: components that hold their values and draw nothing, and a video player that keeps time with the
// frames. The host gives a clip its length.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
    }

    public class CanvasScaler : MonoBehaviour
    {
    }

    public class GraphicRaycaster : MonoBehaviour
    {
    }

    public class Slider : MonoBehaviour
    {
    }

    public class LayoutElement : MonoBehaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
        /// <summary>Stand-in only: a clip of the given length, in seconds.</summary>
        public VideoClip(double length)
        {
            this.length = length;
        }

        public double length { get; }
    }

    /// <summary>
    /// Buffering is done a frame after Prepare; while it plays, time advances by each frame's length times the
    /// playback speed; at the end the loop point is raised, then it starts over when it loops and stops otherwise.
    /// Stop releases what was buffered.
    /// </summary>
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        private int _preparedFrame = -1;
        private float _volume = 1f;

        public VideoClip clip { get; set; }
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public double time { get; set; }
        public double length => clip?.length ?? 0d;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;

        public void Prepare()
        {
            if (!isPrepared && _preparedFrame < 0) _preparedFrame = Host.Frame + 1;
        }

        public void Play()
        {
            if (!isPrepared) return;
            isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPrepared = isPlaying = isPaused = false;
            _preparedFrame = -1;
            time = 0d;
        }

        public void SetDirectAudioVolume(ushort trackIndex, float volume) => _volume = volume;
        public float GetDirectAudioVolume(ushort trackIndex) => _volume;

        private void Update()
        {
            if (_preparedFrame >= 0 && Host.Frame >= _preparedFrame)
            {
                _preparedFrame = -1;
                isPrepared = true;
                prepareCompleted?.Invoke(this);
            }
            if (!isPlaying || (time += Time.deltaTime * playbackSpeed) < length) return;
            loopPointReached?.Invoke(this);
            if (isLooping) time = 0d;
            else Stop();
        }
    }
}
