/*
 * Exposes one 360-degree video object to a logic editor. The constructor starts from the object's
 * EvvavoObjectDescriptor, takes its EvvavoVideo360 child, and fetches the other scene parts by
 * registered name. It then hooks the video's completion and the UI's close button to this class's
 * events, and registers the loop and lock enum values in DynamicValueDictionary under string keys.
 * After that, each property, checker and action converts its loose object input with
 * Validation.ValidateAndConvert, logs and returns if conversion fails, and otherwise forwards the
 * call through a DebugUtils helper that is given the descriptor's game object. Only the references
 * set in the constructor are kept, so every call reads state from the wrapped components when it
 * runs.
 */
using System.Collections;
using System.Linq;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;
using Evvavo;
using Evvavo.Public;
using Evvavo.Video;
using Evvavo.Types.EvvavoVideo_d5793fbcf1404f45bdcd1c7b228be325;
using EvvavoPanoramaInteraction;

namespace Evvavo.Types.EvvavoVideo360_13abbbfb77e34448b550ba4900fedd4d
{
    /// <summary>
    /// Logic-editor facade over one 360-degree video object. It resolves the scene's components
    /// once, in the constructor, and exposes attributed properties, checkers, actions and events
    /// that route every call to EvvavoVideo360_0, PanoramaInteractionHandler_0 or
    /// EvvavoVideo360UI_0.
    /// </summary>
    public class EvvavoVideo360Wrapper : Wrapper
    {
        /// <summary>
        /// The descriptor is the lookup source for every other field and the game object handed to
        /// each DebugUtils call, so it must be assigned first in the constructor.
        /// </summary>
        public readonly EvvavoObjectDescriptor EvvavoObjectDescriptor;
        /// <summary>
        /// Target of the video properties, checkers and playback actions; it is found by type among
        /// the descriptor's children, not by a registered name.
        /// </summary>
        public readonly EvvavoVideo360 EvvavoVideo360_0;
        public readonly InteractableObjectBehaviour InteractableObjectBehaviour_0;
        /// <summary>
        /// Target of the lock option property and the teleport action; it is null if the descriptor
        /// registers no "PanoramaInteractionHandler_0" entry, and those members' lambdas then
        /// dereference null when run.
        /// </summary>
        public readonly PanoramaInteraction PanoramaInteractionHandler_0;
        /// <summary>
        /// Each field from here on is filled by a name lookup in the constructor and is null when
        /// the descriptor lists no component under that exact name.
        /// </summary>
        public readonly CanvasScaler CanvasScaler_0;
        public readonly GraphicRaycaster GraphicRaycaster_0;
        public readonly Slider Slider_0;
        public readonly Image Image_0;
        public readonly Image Image_1;
        public readonly Image Image_2;
        public readonly Image Image_3;
        public readonly EvvavoVideoUIButton EvvavoVideoUIButton_0;
        /// <summary>
        /// Its CloseButtonPressed event is subscribed in the constructor, and the show and hide
        /// actions call into it.
        /// </summary>
        public readonly EvvavoVideoUI EvvavoVideo360UI_0;
        public readonly LayoutElement LayoutElement_0;
        public readonly Image Image_4;
        public readonly Image Image_7;
        public readonly Image Image_5;
        public readonly EvvavoVideoPlayButton EvvavoVideo360PlayButton_1;
        public readonly Image Image_6;
        public readonly Image Image_8;
        public readonly Image Image_9;
        public readonly Image Image_10;
        public readonly Image Image_11;
        public readonly Image Image_12;
        public readonly EvvavoVideoUIButton EvvavoVideo360UIButton_0;
        public readonly EvvavoVideoUIButton EvvavoVideo360UIButton_1;
        public readonly TextMeshProUGUI TextMeshProUGUI_0;
        public readonly EvvavoVideoTimeline EvvavoVideo360Timeline_0;
        public readonly Image Image_13;
        public readonly Image Image_14;
        public readonly EvvavoVideoUIButton EvvavoVideo360UIButton_2;
        public readonly NetworkObject NetworkObject_1;
        public readonly NetworkEvvavoVideoBase NetworkEvvavoVideoBase_1;
        public readonly NetworkPanoramaInteraction NetworkPanoramaInteraction_0;
        public readonly Unclonable Unclonable_0;
        public readonly Evvavo.PlatformAdapter.UniversalPointableObject UniversalPointableObject_0;

        /// <summary>
        /// All references are resolved here into readonly fields, so they cannot be refreshed
        /// later; a wrapper built before the scene's parts are registered keeps any nulls it got.
        /// </summary>
        public EvvavoVideo360Wrapper(GameObject gameObject) : base(gameObject)
        {
            // GetComponent returns null when the object has no descriptor, and the next line then
            // throws, so every wrapped object must carry a EvvavoObjectDescriptor.
            EvvavoObjectDescriptor = gameObject.GetComponent<EvvavoObjectDescriptor>();
            // GetComponentInChildren with true also searches inactive children and the
            // descriptor's own object, returning the first EvvavoObject found; the explicit cast
            // then requires that first match to be the video.
            EvvavoVideo360_0 = (EvvavoVideo360)EvvavoObjectDescriptor.GetComponentInChildren<EvvavoObject>(true);
            // Each named lookup takes the first entry whose Name matches exactly, so with
            // duplicate names later entries are ignored; a missing name yields null through
            // ?.Component and casting null succeeds, but an entry of another type makes the cast
            // throw.
            InteractableObjectBehaviour_0 = (InteractableObjectBehaviour)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "InteractableObjectBehaviour_0")?.Component;
            PanoramaInteractionHandler_0 = (PanoramaInteraction)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "PanoramaInteractionHandler_0")?.Component;
            CanvasScaler_0 = (CanvasScaler)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "CanvasScaler_0")?.Component;
            GraphicRaycaster_0 = (GraphicRaycaster)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "GraphicRaycaster_0")?.Component;
            Slider_0 = (Slider)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Slider_0")?.Component;
            Image_0 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_0")?.Component;
            Image_1 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_1")?.Component;
            Image_2 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_2")?.Component;
            Image_3 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_3")?.Component;
            EvvavoVideoUIButton_0 = (EvvavoVideoUIButton)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideoUIButton_0")?.Component;
            EvvavoVideo360UI_0 = (EvvavoVideoUI)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideo360UI_0")?.Component;
            LayoutElement_0 = (LayoutElement)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "LayoutElement_0")?.Component;
            Image_4 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_4")?.Component;
            Image_7 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_7")?.Component;
            Image_5 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_5")?.Component;
            EvvavoVideo360PlayButton_1 = (EvvavoVideoPlayButton)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideo360PlayButton_1")?.Component;
            Image_6 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_6")?.Component;
            Image_8 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_8")?.Component;
            Image_9 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_9")?.Component;
            Image_10 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_10")?.Component;
            Image_11 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_11")?.Component;
            Image_12 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_12")?.Component;
            EvvavoVideo360UIButton_0 = (EvvavoVideoUIButton)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideo360UIButton_0")?.Component;
            EvvavoVideo360UIButton_1 = (EvvavoVideoUIButton)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideo360UIButton_1")?.Component;
            TextMeshProUGUI_0 = (TextMeshProUGUI)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "TextMeshProUGUI_0")?.Component;
            EvvavoVideo360Timeline_0 = (EvvavoVideoTimeline)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideo360Timeline_0")?.Component;
            Image_13 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_13")?.Component;
            Image_14 = (Image)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_14")?.Component;
            EvvavoVideo360UIButton_2 = (EvvavoVideoUIButton)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "EvvavoVideo360UIButton_2")?.Component;
            NetworkObject_1 = (NetworkObject)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "NetworkObject_1")?.Component;
            NetworkEvvavoVideoBase_1 = (NetworkEvvavoVideoBase)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "NetworkEvvavoVideoBase_1")?.Component;
            NetworkPanoramaInteraction_0 = (NetworkPanoramaInteraction)EvvavoObjectDescriptor.Components
                .FirstOrDefault(x => x.Name == "NetworkPanoramaInteraction_0")?.Component;
            Unclonable_0 = (Unclonable)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Unclonable_0")
                ?.Component;
            UniversalPointableObject_0 = (Evvavo.PlatformAdapter.UniversalPointableObject)EvvavoObjectDescriptor
                .Components.FirstOrDefault(x => x.Name == "UniversalPointableObject_0")?.Component;
            // Subscribing here forwards the video's completion to this wrapper's OnComplete event;
            // unlike the named lookups above, EvvavoVideo360_0 has no null-conditional, so if
            // the descriptor has no EvvavoObject child (or it is not a EvvavoVideo360) the
            // constructor throws before any later line runs.
            EvvavoVideo360_0.OnComplete += OnCompleteInvoke;
            // EvvavoVideo360UI_0 comes from a FirstOrDefault lookup and is null when no
            // component is registered under "EvvavoVideo360UI_0"; this dereference then throws,
            // so the DynamicValueDictionary entries below are never set.
            EvvavoVideo360UI_0.CloseButtonPressed += EvvavoVideo360UI_0_CloseButtonPressedInvoke;
            // Registers each enum value under its fully qualified member name, so the string
            // "Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions.Looped" is paired with the
            // LoopBehaviourOptions.Looped value.
            DynamicValueDictionary.Set(
                "Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions.Looped",
                EvvavoVideoBase.LoopBehaviourOptions.Looped);
            DynamicValueDictionary.Set(
                "Evvavo.Video.EvvavoVideoBase.LoopBehaviourOptions.NotLooped",
                EvvavoVideoBase.LoopBehaviourOptions.NotLooped);
            // The panorama lock options are registered the same way and match the
            // SourceTypeContainer type of PanoramaInteractionHandler_0_SetLockOption.
            DynamicValueDictionary.Set(
                "EvvavoPanoramaInteraction.PanoramaInteraction.PlayerLockOptions.Lock",
                PanoramaInteraction.PlayerLockOptions.Lock);
            DynamicValueDictionary.Set(
                "EvvavoPanoramaInteraction.PanoramaInteraction.PlayerLockOptions.DontLock",
                PanoramaInteraction.PlayerLockOptions.DontLock);
        }

        /// <summary>
        /// Write-only: the property has no getter, so logic can set the scale but not read it back
        /// through this wrapper.
        /// </summary>
        [Variable(Name = "Scale", LocalizedNameZh = "縮放", LocalizedNameKo = "배율", LocalizedNameRu = "Масштаб")]
        [SourceTypeContainer(typeof(float))]
        public object ScaleSetter
        {
            set
            {
                // ValidateAndConvert returns whether conversion worked and hands back the
                // converted value; on failure the error is logged through TypeValidationUtils and
                // the scale is left untouched.
                if (!Validation.ValidateAndConvert(value, typeof(float), out var setAfterConvert))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(ScaleSetter)));
                    return;
                }

                // The (float) unboxing cast relies on the converter returning a boxed float for
                // typeof(float); it sits inside the lambda, so it runs within the DebugUtils call
                // rather than before it.
                DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360_0.ScaleSetter = (float)setAfterConvert,
                    EvvavoObjectDescriptor.gameObject);
            }
        }

        /// <summary>
        /// The 0-10 range appears only in the labels; this setter does no clamping and forwards any
        /// value that converts to float, so 25 arrives at the video as 25f.
        /// </summary>
        [Variable(Name = "playback speed [0-10]", LocalizedNameZh = "播放速度 [0-10]",
            LocalizedNameKo = "재생 속도 [0-10]",
            LocalizedNameRu = "скорость воспроизведения [0-10]")]
        [SourceTypeContainer(typeof(float))]
        public object SpeedSetter
        {
            set
            {
                if (!Validation.ValidateAndConvert(value, typeof(float), out var setAfterConvert))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(SpeedSetter)));
                    return;
                }

                // Same path as the scale setter, but the value goes to the video's SpeedSetter.
                DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360_0.SpeedSetter = (float)setAfterConvert,
                    EvvavoObjectDescriptor.gameObject);
            }
        }

        /// <summary>
        /// As with speed, the 0-1 volume range is not enforced here; a converted 1.5 is passed on
        /// unchanged.
        /// </summary>
        [Variable(Name = "volume [0-1]", LocalizedNameZh = "音量 [0-1]", LocalizedNameKo = "볼륨 [0-1]",
            LocalizedNameRu = "громкость [0-1]")]
        [SourceTypeContainer(typeof(float))]
        public object VolumeSetter
        {
            set
            {
                if (!Validation.ValidateAndConvert(value, typeof(float), out var setAfterConvert))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(VolumeSetter)));
                    return;
                }

                DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360_0.VolumeSetter = (float)setAfterConvert,
                    EvvavoObjectDescriptor.gameObject);
            }
        }

        /// <summary>
        /// IgnoreLogicEditorGetter is applied to this property but not to the lock option property,
        /// although both define getters.
        /// </summary>
        [Variable(Name = "playback", LocalizedNameZh = "回放", LocalizedNameKo = "재생",
            LocalizedNameRu = "воспроизведение")]
        [SourceTypeContainer(typeof(EvvavoVideoBase.LoopBehaviourOptions))]
        [IgnoreLogicEditorGetter]
        public object SetLoopBehaviour
        {
            // The getter returns the video's current LoopBehaviourOptions value boxed as object.
            get => DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.SetLoopBehaviour,
                EvvavoObjectDescriptor.gameObject);
            set
            {
                // The value must convert to LoopBehaviourOptions, the enum whose Looped and
                // NotLooped members the constructor registers.
                if (!Validation.ValidateAndConvert(value,
                        typeof(EvvavoVideoBase.LoopBehaviourOptions), out var setAfterConvert))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(SetLoopBehaviour)));
                    return;
                }

                DebugUtils.ExecuteActionWithTryCatch(
                    () => EvvavoVideo360_0.SetLoopBehaviour = (EvvavoVideoBase.LoopBehaviourOptions)setAfterConvert,
                    EvvavoObjectDescriptor.gameObject);
            }
        }

        /// <summary>
        /// Read-only double in seconds, per the label; there is no setter.
        /// </summary>
        [Variable(Name = "video length, s", LocalizedNameZh = "視頻長度，s", LocalizedNameKo = "동영상 길이(초)",
            LocalizedNameRu = "длина видео, с.")]
        [SourceTypeContainer(typeof(double))]
        public object Length
        {
            get => DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.Length,
                EvvavoObjectDescriptor.gameObject);
        }

        /// <summary>
        /// Read from the video each time it is accessed; nothing is cached in the wrapper.
        /// </summary>
        [Variable(Name = "current playback time, s", LocalizedNameZh = "當前播放時間，s",
            LocalizedNameKo = "의 현재 재생 시간(초)", LocalizedNameRu = "текущее время, с")]
        [SourceTypeContainer(typeof(double))]
        public object CurrentTime
        {
            get => DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.CurrentTime,
                EvvavoObjectDescriptor.gameObject);
        }

        /// <summary>
        /// The name is a single space in every language, so the visible label comes from the
        /// ArgsFormat text around {%}.
        /// </summary>
        [Variable(Name = " ", LocalizedNameZh = " ", LocalizedNameKo = " ", LocalizedNameRu = " ")]
        [ArgsFormat(Format = "{%} inside panorama", LocalizedNameZh = "{%} 內全景",
            LocalizedNameKo = "파노라마 안에서 {%}",
            LocalizedNameRu = "{%} внутри панорамы")]
        [LogicTooltip(Text =
            "If \"lock player\" is selected, the player will not be able to move within the panorama, but will be able to rotate his head.",
            LocalizedTextZh = "如果選擇了 \"鎖定播放器\"，播放器將無法在全景中移動，但可以旋轉頭部。",
            LocalizedTextKo = "'플레이어 고정'을 선택하면 플레이어는 파노라마 내에서 이동할 수 없지만 고개를 돌릴 수는 있습니다.",
            LocalizedTextRu =
                "Если выбрано “блокировать игрока”, игрок не сможет перемещаться внутри панорамы, но сможет вращать головой.")]
        [SourceTypeContainer(typeof(PanoramaInteraction.PlayerLockOptions))]
        public object PanoramaInteractionHandler_0_SetLockOption
        {
            // Unlike the video members, this getter and setter go to PanoramaInteractionHandler_0
            // rather than EvvavoVideo360_0.
            get => DebugUtils.ExecuteFunctionWithTryCatch(
                () => PanoramaInteractionHandler_0.SetLockOption, EvvavoObjectDescriptor.gameObject);
            set
            {
                // Conversion failures take the same logging path as the other setters, with nameof
                // putting this property's name in the message.
                if (!Validation.ValidateAndConvert(value,
                        typeof(PanoramaInteraction.PlayerLockOptions), out var setAfterConvert))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value,
                        nameof(PanoramaInteractionHandler_0_SetLockOption)));
                    return;
                }

                DebugUtils.ExecuteActionWithTryCatch(
                    () => PanoramaInteractionHandler_0.SetLockOption =
                        (PanoramaInteraction.PlayerLockOptions)setAfterConvert,
                    EvvavoObjectDescriptor.gameObject);
            }
        }

        /// <summary>
        /// The four PlayOptions checkers each forward to the matching query on EvvavoVideo360_0 and
        /// return its bool through ExecuteFunctionWithTryCatch.
        /// </summary>
        [Checker(Name = "is playing", LocalizedNameZh = "正在播放",
            LocalizedNameKo = "이(가) 재생 상태라면", LocalizedNameRu = "воспроизводится")]
        [CheckerGroup(GroupName = "PlayOptions")]
        public bool IsPlaying()
        {
            return DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.IsPlaying(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Checker(Name = "is paused at the moment", LocalizedNameZh = "暫停中",
            LocalizedNameKo = "이(가) 일시정지 상태라면", LocalizedNameRu = "на паузе в данный момент")]
        [CheckerGroup(GroupName = "PlayOptions")]
        public bool IsPaused()
        {
            return DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.IsPaused(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Checker(Name = "is stopped", LocalizedNameZh = "停止中", LocalizedNameKo = "이(가) 정지 상태라면",
            LocalizedNameRu = "остановлено")]
        [CheckerGroup(GroupName = "PlayOptions")]
        public bool IsStopped()
        {
            return DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.IsStopped(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Checker(Name = "is loading", LocalizedNameZh = "載入中", LocalizedNameKo = "이(가) 로딩 상태라면",
            LocalizedNameRu = "загружается")]
        [CheckerGroup(GroupName = "PlayOptions")]
        public bool IsLoading()
        {
            return DebugUtils.ExecuteFunctionWithTryCatch(() => EvvavoVideo360_0.IsLoading(),
                EvvavoObjectDescriptor.gameObject);
        }

        /// <summary>
        /// As an iterator, calling LoadAndPlay does nothing until it is advanced; on the first
        /// MoveNext it calls EvvavoVideo360_0.LoadAndPlay(), yields the value returned by
        /// StartCoroutineWithTryCatch, and then ends.
        /// </summary>
        [Action(Name = "play", LocalizedNameZh = "播放", LocalizedNameKo = "재생", LocalizedNameRu = "воспроизвести")]
        [ActionGroup(GroupName = "VideoControls")]
        public IEnumerator LoadAndPlay()
        {
            yield return DebugUtils.StartCoroutineWithTryCatch(EvvavoVideo360_0.LoadAndPlay(),
                EvvavoObjectDescriptor.gameObject);
        }

        /// <summary>
        /// Pause follows the same pattern, so the video's own Pause coroutine is created only when
        /// this iterator is first advanced.
        /// </summary>
        [Action(Name = "pause", LocalizedNameZh = "暫停", LocalizedNameKo = "일시 정지",
            LocalizedNameRu = "поставить на паузу")]
        [ActionGroup(GroupName = "VideoControls")]
        public IEnumerator Pause()
        {
            yield return DebugUtils.StartCoroutineWithTryCatch(EvvavoVideo360_0.Pause(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "stop", LocalizedNameZh = "停止", LocalizedNameKo = "정지", LocalizedNameRu = "остановить")]
        [ActionGroup(GroupName = "VideoControls")]
        public IEnumerator Stop()
        {
            // Stop is built the same way as Pause, deferring EvvavoVideo360_0.Stop() until the
            // first MoveNext.
            yield return DebugUtils.StartCoroutineWithTryCatch(EvvavoVideo360_0.Stop(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "Play from", LocalizedNameZh = "從…播放", LocalizedNameKo = "을(를) 다음 구간부터 재생",
            LocalizedNameRu = "Перемотать на время")]
        [ArgsFormat(Format = "{%} s", LocalizedNameZh = "{%} s", LocalizedNameKo = "{%} 초",
            LocalizedNameRu = "{%} с.")]
        public void Seek([SourceTypeContainer(typeof(double))] object position)
        {
            // The position must convert to double; the 0 passed to GetMethodValidateError is the
            // index of the argument that failed.
            if (!Validation.ValidateAndConvert(position, typeof(double), out var setAfterConvert))
            {
                Debug.LogError(TypeValidationUtils.GetMethodValidateError(this, position, nameof(Seek), 0));
                return;
            }

            // The position is in seconds, per the "{%} s" format, and is passed on with no range
            // check against Length here.
            DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360_0.Seek((double)setAfterConvert),
                EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "load video", LocalizedNameZh = "讀取影片", LocalizedNameKo = "동영상 로드",
            LocalizedNameRu = "загрузить видео")]
        [ActionGroup(GroupName = "VideoBufferingControls")]
        public void LoadVideo()
        {
            // Loading and unloading are plain calls, not coroutines, so they return as soon as
            // EvvavoVideo360_0 returns.
            DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360_0.LoadVideo(), EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "unload video", LocalizedNameZh = "移除影片", LocalizedNameKo = "동영상 언로드",
            LocalizedNameRu = "выгрузить видео")]
        [ActionGroup(GroupName = "VideoBufferingControls")]
        public void UnloadVideo()
        {
            DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360_0.UnloadVideo(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "Teleport player", LocalizedNameZh = "傳送玩家", LocalizedNameKo = "(으)로 사용자 이동",
            LocalizedNameRu = "Телепортировать игрока")]
        public void PanoramaInteractionHandler_0_TeleportPlayerInPanorama()
        {
            // Takes no arguments; where the player ends up is decided entirely inside
            // PanoramaInteractionHandler_0.
            DebugUtils.ExecuteActionWithTryCatch(() => PanoramaInteractionHandler_0.TeleportPlayerInPanorama(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "show player", LocalizedNameZh = "顯示玩家", LocalizedNameKo = "영상 보이기",
            LocalizedNameRu = "отобразить плеер")]
        [ActionGroup(GroupName = "SetPlayerEnableGroup")]
        public void EvvavoVideo360UI_0_ShowPlayer()
        {
            // Show and hide call EvvavoVideo360UI_0, the same UI whose close button feeds
            // EvvavoVideo360UI_0_CloseButtonPressed.
            DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360UI_0.ShowPlayer(),
                EvvavoObjectDescriptor.gameObject);
        }

        [Action(Name = "hide player", LocalizedNameZh = "隱藏玩家", LocalizedNameKo = "영상 숨기기",
            LocalizedNameRu = " скрыть плеер")]
        [ActionGroup(GroupName = "SetPlayerEnableGroup")]
        public void EvvavoVideo360UI_0_HidePlayer()
        {
            DebugUtils.ExecuteActionWithTryCatch(() => EvvavoVideo360UI_0.HidePlayer(),
                EvvavoObjectDescriptor.gameObject);
        }

        /// <summary>
        /// Inside this class the event is raised only by OnCompleteInvoke, which the constructor
        /// subscribes to the video's OnComplete.
        /// </summary>
        [LogicEvent(Name = "playback was ended", LocalizedNameZh = "重播已結束", LocalizedNameKo = "재생이 종료되었습니다",
            LocalizedNameRu = "воспроизведение завершено")]
        [EventCustomSender(Name = "video", LocalizedNameZh = "影片", LocalizedNameKo = "동영상", LocalizedNameRu = "видео")]
        public event System.Action OnComplete;

        /// <summary>
        /// Public, so other code can raise the event too; the null-conditional makes it a no-op
        /// when nothing is subscribed.
        /// </summary>
        public void OnCompleteInvoke()
        {
            OnComplete?.Invoke();
        }

        /// <summary>
        /// The delegate is invoked with no arguments, so listeners receive no sender or data
        /// through this event.
        /// </summary>
        [LogicEvent(Name = "close button pressed", LocalizedNameZh = "關閉按鈕被按下", LocalizedNameKo = "닫기 버튼이 눌렸을 때",
            LocalizedNameRu = "кнопка закрытия нажата")]
        [EventCustomSender(Name = "Video", LocalizedNameZh = "影片", LocalizedNameKo = "동영상", LocalizedNameRu = "Видео")]
        public event EvvavoVideoUI.EvvavoVideo360Event EvvavoVideo360UI_0_CloseButtonPressed;

        /// <summary>
        /// Bridges EvvavoVideo360UI_0.CloseButtonPressed to this wrapper's event; its parameterless
        /// signature is what lets the constructor subscribe it.
        /// </summary>
        public void EvvavoVideo360UI_0_CloseButtonPressedInvoke()
        {
            EvvavoVideo360UI_0_CloseButtonPressed?.Invoke();
        }
    }
}
