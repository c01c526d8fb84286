/*
 * Drives a 360-degree video wrapper through its playback states, settings, end-of-clip events,
 * panorama teleport and UI panel. Each test builds a fresh player transform and a video object
 * placed 10 m ahead on z. Time is stepped through the Play helpers, and Run passes a coroutine
 * from the wrapper to Play.Action on the object's descriptor. The State tuple is compared after
 * each step, so the four status checks are expected to be mutually exclusive at those points.
 */
using System.Collections;
using Evvavo;
using Evvavo.Types.EvvavoVideo360_13abbbfb77e34448b550ba4900fedd4d;
using Example;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

namespace Tests;

/// <summary>001 EvvavoVideo360, with a 3-second clip and its panorama 10 m ahead.</summary>
public class VideoTests
{
    /// <summary>
    /// Prefix of the dictionary keys for loop options; an option name is appended to it before
    /// lookup.
    /// </summary>
    private const string LoopKey = "Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions.";
    private const string LockKey = "EvvavoPanoramaInteraction.PanoramaInteraction.PlayerLockOptions.";
    private readonly Transform _player = new GameObject("Player").transform;
    private readonly EvvavoVideo360Wrapper _video;
    private readonly VideoPlayer _videoPlayer;

    public VideoTests()
    {
        _video = new EvvavoVideo360Wrapper(Prefabs.Video360(3d, _player));
        _video.EvvavoObjectDescriptor.transform.position = new Vector3(0f, 0f, 10f);
        // Kept so settings can be checked on the Unity VideoPlayer directly rather than only
        // through the wrapper.
        _videoPlayer = _video.EvvavoVideo360_0.GetComponent<VideoPlayer>();
    }

    /// <summary>is playing, is paused at the moment, is stopped, is loading.</summary>
    private (bool, bool, bool, bool) State() => (_video.IsPlaying(), _video.IsPaused(), _video.IsStopped(), _video.IsLoading());

    /// <summary>
    /// Returns the count Play.Action reports for the coroutine; the load test expects 0 when the
    /// video was buffered beforehand and 1 after it was unloaded.
    /// </summary>
    private int Run(IEnumerator action) => Play.Action(_video.EvvavoObjectDescriptor, action);

    [Fact]
    public void PlayPauseAndStopEachWaitedFor()
    {
        Assert.Equal((false, false, true, false), State());
        Run(_video.LoadAndPlay());
        Assert.Equal((true, false, false, false), State());
        Run(_video.Pause());
        Assert.Equal((false, true, false, false), State());
        Run(_video.Stop());
        Assert.Equal((false, false, true, false), State());
    }

    [Fact]
    public void LoadVideoBuffersUntilReadyAndUnloadVideoReleasesIt()
    {
        _video.LoadVideo();
        Assert.Equal((false, false, false, true), State());
        // One frame is enough for the buffered load to finish, leaving the video stopped rather
        // than playing.
        Play.Frames(1);
        Assert.Equal((false, false, true, false), State());
        Assert.Equal(0, Run(_video.LoadAndPlay()));

        _video.UnloadVideo();
        Assert.Equal((false, false, true, false), State());
        Assert.Equal(1, Run(_video.LoadAndPlay()));
    }

    [Fact]
    public void PlayFromATimeThenLengthAndCurrentTimeAreReadBack()
    {
        Run(_video.LoadAndPlay());
        _video.Seek(1.5d);
        Play.Frames(2);

        Assert.Equal(3d, _video.Length);
        // Seeking to 1.5 and then playing two frames is expected to read 1.7, to three decimal
        // places.
        Assert.Equal(1.7d, (double)_video.CurrentTime, 3);
        Assert.Contains("Seek", Log.Errors(() => _video.Seek("soon")));
        // The rejected string seek must leave the time where it was.
        Assert.Equal(1.7d, (double)_video.CurrentTime, 3);
    }

    [Fact]
    public void SettingsReachTheVideo()
    {
        _video.ScaleSetter = 2;
        _video.SpeedSetter = "1.5";
        _video.VolumeSetter = 0.25f;
        _video.SetLoopBehaviour = DynamicValueDictionary.Get(LoopKey + "Looped");

        Assert.Equal(new Vector3(2f, 2f, 2f), _video.EvvavoVideo360_0.transform.localScale);
        Assert.Equal(1.5f, _videoPlayer.playbackSpeed);
        Assert.Equal(0.25f, _videoPlayer.GetDirectAudioVolume(0));
        Assert.True(_videoPlayer.isLooping);
        _video.SetLoopBehaviour = DynamicValueDictionary.Get(LoopKey + "NotLooped");
        Assert.False(_videoPlayer.isLooping);
    }

    [Fact]
    public void SettingThatDoesNotConvertIsLoggedAndChangesNothing()
    {
        var errors = Log.Errors(() =>
        {
            _video.ScaleSetter = Color.red;
            _video.SpeedSetter = "fast";
            _video.SetLoopBehaviour = "Sometimes";
        });

        Assert.Contains("ScaleSetter", errors);
        Assert.Contains("SpeedSetter", errors);
        Assert.Contains("SetLoopBehaviour", errors);
        Assert.Equal(Vector3.one, _video.EvvavoVideo360_0.transform.localScale);
        Assert.Equal(1f, _videoPlayer.playbackSpeed);
        Assert.False(_videoPlayer.isLooping);
    }

    [Fact]
    public void PlaybackWasEndedAtTheEndAndALoopedVideoStartsOver()
    {
        int ended = 0;
        _video.OnComplete += () => ended++;
        Run(_video.LoadAndPlay());
        // Running 3.2 s goes 0.2 s past the 3-second clip, so the unlooped video ends once and
        // stops.
        Play.Seconds(3.2f);
        Assert.Equal(1, ended);
        Assert.True(_video.IsStopped());

        // A bare option name converts as well as the dictionary value used in
        // SettingsReachTheVideo, while an unknown name such as "Sometimes" is rejected.
        _video.SetLoopBehaviour = "Looped";
        Run(_video.LoadAndPlay());
        Play.Seconds(3.2f);
        Assert.Equal(2, ended);
        Assert.True(_video.IsPlaying());
        // When looped, the video starts over at the end, so the 0.2 s into the next pass falls
        // within 0 to 0.5.
        Assert.InRange((double)_video.CurrentTime, 0d, 0.5d);
    }

    [Fact]
    public void TeleportPlayerIntoThePanoramaLockedOrNot()
    {
        var centre = new Vector3(0f, 0f, 10f);
        _video.PanoramaInteractionHandler_0_SetLockOption = DynamicValueDictionary.Get(LockKey + "Lock");
        _video.PanoramaInteractionHandler_0_TeleportPlayerInPanorama();
        Assert.Equal(centre, _player.position);
        _player.position = new Vector3(3f, 0f, 10f);
        _player.rotation = Quaternion.Euler(0f, 90f, 0f);
        Play.Frames(1);
        Assert.Equal(centre, _player.position);
        // Lock holds the position at the panorama centre but leaves the player with the rotation
        // it was given.
        Assert.Equal(Quaternion.Euler(0f, 90f, 0f), _player.rotation);

        _video.PanoramaInteractionHandler_0_SetLockOption = DynamicValueDictionary.Get(LockKey + "DontLock");
        Assert.Equal("DontLock", _video.PanoramaInteractionHandler_0_SetLockOption.ToString());
        _video.PanoramaInteractionHandler_0_TeleportPlayerInPanorama();
        _player.position = new Vector3(3f, 0f, 10f);
        Play.Frames(1);
        // With DontLock, the moved position survives the next frame.
        Assert.Equal(new Vector3(3f, 0f, 10f), _player.position);
    }

    [Fact]
    public void ShowAndHidePlayerAndTheCloseButtonIsPressed()
    {
        int closed = 0;
        _video.EvvavoVideo360UI_0_CloseButtonPressed += () => closed++;

        _video.EvvavoVideo360UI_0_ShowPlayer();
        Assert.True(_video.EvvavoVideo360UI_0.panel.activeSelf);
        // Clicking this button is what raises CloseButtonPressed, counted once.
        _video.EvvavoVideo360UIButton_2.Click();
        Assert.Equal(1, closed);
        _video.EvvavoVideo360UI_0_HidePlayer();
        Assert.False(_video.EvvavoVideo360UI_0.panel.activeSelf);
    }
}
