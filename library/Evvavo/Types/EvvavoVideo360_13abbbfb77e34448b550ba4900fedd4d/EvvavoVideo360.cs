/*
 * Wraps the VideoPlayer on its object and adds a flag for buffering in progress, set by LoadVideo
 * and cleared by prepareCompleted or UnloadVideo. The coroutines start an operation and yield one
 * frame at a time until the player reports the new state, so a caller that runs them to the end
 * knows the change took effect. Stopped is not a state of the player; it means neither loading,
 * playing nor paused.
 */
using System.Collections;
using Evvavo.Video;
using UnityEngine;
using UnityEngine.Video;

namespace Evvavo.Types.EvvavoVideo360_13abbbfb77e34448b550ba4900fedd4d
{
    /// <summary>
    /// A 360-degree video on the panorama sphere, this object, played through its VideoPlayer. Times are in
    /// seconds.
    /// </summary>
    [RequireComponent(typeof(VideoPlayer))]
    public class EvvavoVideo360 : EvvavoVideoBase
    {
        private VideoPlayer _player;
        private bool _isLoading;

        /// <summary>
        /// Raised when playback reaches the end, each time round when it loops.
        /// </summary>
        public event System.Action OnComplete;

        public float ScaleSetter
        {
            // Scales uniformly: a value of 2 makes the sphere (2, 2, 2).
            set => transform.localScale = Vector3.one * value;
        }

        public float SpeedSetter
        {
            set => _player.playbackSpeed = value;
        }

        public float VolumeSetter
        {
            // Sets the volume of audio track 0 as the player outputs it directly.
            set => _player.SetDirectAudioVolume(0, value);
        }

        public LoopBehaviourOptions SetLoopBehaviour
        {
            get => _player.isLooping ? LoopBehaviourOptions.Looped : LoopBehaviourOptions.NotLooped;
            set => _player.isLooping = value == LoopBehaviourOptions.Looped;
        }

        public double Length => _player.length;

        public double CurrentTime => _player.time;

        private void Awake()
        {
            _player = GetComponent<VideoPlayer>();
            // Preparation finishing is the only event that ends loading; UnloadVideo clears the
            // flag by hand.
            _player.prepareCompleted += _ => _isLoading = false;
            _player.loopPointReached += _ => OnComplete?.Invoke();
        }

        public bool IsLoading() => _isLoading;

        public bool IsPlaying() => _player.isPlaying;

        public bool IsPaused() => _player.isPaused;

        /// <summary>
        /// Loading counts as not stopped, so Stop waits for the flag to be cleared as well as for
        /// the player to halt.
        /// </summary>
        public bool IsStopped() => !IsLoading() && !IsPlaying() && !IsPaused();

        /// <summary>
        /// Starts buffering and returns at once.
        /// </summary>
        public void LoadVideo()
        {
            // An already prepared player is left alone and is not marked as loading.
            if (_player.isPrepared) return;
            _isLoading = true;
            _player.Prepare();
        }

        /// <summary>
        /// Stops the video and releases what was buffered.
        /// </summary>
        public void UnloadVideo()
        {
            // The flag is cleared first so that IsStopped can turn true once the player halts.
            _isLoading = false;
            _player.Stop();
        }

        public IEnumerator LoadAndPlay()
        {
            LoadVideo();
            while (!_player.isPrepared) yield return null;
            _player.Play();
            while (!_player.isPlaying) yield return null;
        }

        public IEnumerator Pause()
        {
            // If nothing is playing, Pause ends at once and changes nothing.
            if (!_player.isPlaying) yield break;
            _player.Pause();
            while (!_player.isPaused) yield return null;
        }

        public IEnumerator Stop()
        {
            UnloadVideo();
            while (!IsStopped()) yield return null;
        }

        public void Seek(double position)
        {
            _player.time = position;
        }
    }
}
