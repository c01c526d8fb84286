/*
 * Exposes one LabelButton object to the logic layer. The constructor reads the descriptor on the
 * wrapped GameObject, finds the button beneath it, and pulls named components from the
 * descriptor's component list. Four object-typed properties validate and convert incoming values
 * before forwarding them to the button. Every read and write goes through DebugUtils try/catch
 * helpers that receive the descriptor's GameObject. The button's Pressed and Released
 * notifications are re-raised through this wrapper's own events, so logic subscribes to the
 * wrapper rather than to the button.
 */
using System.Linq;
using Effects;
using SwitchButtonLibrary;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo;
using Evvavo.ErrorManager;
using Evvavo.PUN;
using Evvavo.Public;
using Evvavo.Types.LabelButton_3f71c4d012bc443cac6b26b85ffe5335;
using Quaternion = UnityEngine.Quaternion;
using Evvavo.UI.WorkplaceSystem;

namespace Evvavo.Types.LabelButton_3f71c4d012bc443cac6b26b85ffe5335
{
    public class LabelButtonWrapper : Wrapper
    {
        /// <summary>
        /// Null when the GameObject has no EvvavoObjectDescriptor component, in which case the
        /// button lookup below throws and the wrapper is never built.
        /// </summary>
        public readonly EvvavoObjectDescriptor EvvavoObjectDescriptor;
        public readonly LabelButton LabelButton_0;
        public readonly CanvasScaler CanvasScaler_0;
        public readonly Image Image_0;
        public readonly TextMeshProUGUI TextMeshProUGUI_0;
        public readonly MaterialColorChanger MaterialColorChanger_0;
        public readonly SwitchButton SwitchButton_0;
        public readonly SwitchButtonAnimation SwitchButtonAnimation_0;
        public readonly InteractableObjectBehaviour InteractableObjectBehaviour_0;

        public LabelButtonWrapper(GameObject gameObject) : base(gameObject)
        {
            EvvavoObjectDescriptor = gameObject.GetComponent<EvvavoObjectDescriptor>();
            // Searches inactive children too (the true argument), so the button is found even when
            // its object is disabled at wrap time. The cast throws if the first EvvavoObject found
            // is not a LabelButton, and a missing one makes the subscriptions below throw.
            LabelButton_0 = (LabelButton) EvvavoObjectDescriptor.GetComponentInChildren<EvvavoObject>(true);
            // Each lookup takes the first descriptor entry with the exact name and leaves the
            // field null when none matches, because FirstOrDefault plus ?. yields null. An entry
            // whose Component has another type makes the cast throw during construction.
            CanvasScaler_0 = (CanvasScaler) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "CanvasScaler_0")?.Component;
            Image_0 = (Image) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "Image_0")?.Component;
            TextMeshProUGUI_0 = (TextMeshProUGUI) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "TextMeshProUGUI_0")?.Component;
            MaterialColorChanger_0 = (MaterialColorChanger) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "MaterialColorChanger_0")?.Component;
            SwitchButton_0 = (SwitchButton) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "SwitchButton_0")?.Component;
            SwitchButtonAnimation_0 = (SwitchButtonAnimation) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "SwitchButtonAnimation_0")?.Component;
            InteractableObjectBehaviour_0 = (InteractableObjectBehaviour) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "InteractableObjectBehaviour_0")?.Component;

            // Routes the button's notifications into this wrapper's events. Each constructed
            // wrapper attaches its own pair of handlers, so two wrappers over the same object both
            // raise their events on one press.
            LabelButton_0.Pressed += PressedInvoke;
                        LabelButton_0.Released += ReleasedInvoke;
                    }

        /// <summary>
        /// The Variable attribute carries the label and its translations, and SourceTypeContainer
        /// names string, the same type the setter converts to.
        /// </summary>
        [Variable("Button text",
            ru: "Текст на кнопке",
            zh: "按鈕文字",
            ko: "버튼 텍스트")]
        [SourceTypeContainer(typeof(string))]
                    public object ButtonText {
                        get => DebugUtils.ExecuteFunctionWithTryCatch(() => LabelButton_0.ButtonText, EvvavoObjectDescriptor.gameObject); 
                        set
                        {
                            // Converts the incoming object to string. On success the converted
                            // value is assigned; on failure an error built from this wrapper, the
                            // value and the property name is logged, and the button text stays
                            // unchanged.
                            if (Validation.ValidateAndConvert(value, typeof(string), out var __converted_value))
                            DebugUtils.ExecuteActionWithTryCatch(() => LabelButton_0.ButtonText = (string) __converted_value, EvvavoObjectDescriptor.gameObject);
                            else
                            Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(ButtonText)));
                        }
                    }
                    
                    /// <summary>
                    /// Uses the same validate-then-assign pattern with Color; the order of the two
                    /// attributes differs from the other properties.
                    /// </summary>
                    [SourceTypeContainer(typeof(Color))]
                    [Variable("Text color",
            ru: "Цвет текста",
            zh: "文字顏色",
            ko: "텍스트 색")]
                    public object TextColor {
                        get => DebugUtils.ExecuteFunctionWithTryCatch(() => LabelButton_0.TextColor, EvvavoObjectDescriptor.gameObject); 
                        set
                        {
                            // A value that fails conversion to Color is logged and not applied,
                            // leaving the previous text color in place.
                            if (Validation.ValidateAndConvert(value, typeof(Color), out var __converted_value))
                            DebugUtils.ExecuteActionWithTryCatch(() => LabelButton_0.TextColor = (Color) __converted_value, EvvavoObjectDescriptor.gameObject);
                            else
                            Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(TextColor)));
                        }
                    }
                    
                    [Variable("Text background color",
            ru: "Цвет фона текста",
            zh: "文字背景顏色",
            ko: "텍스트 배경색")]
                    [SourceTypeContainer(typeof(Color))]
                    public object BackgroundColor {
                        // BackgroundColor follows the same pattern as TextColor, reading from and
                        // writing to the button's own BackgroundColor.
                        get => DebugUtils.ExecuteFunctionWithTryCatch(() => LabelButton_0.BackgroundColor, EvvavoObjectDescriptor.gameObject); 
                        set
                        {
                            if (Validation.ValidateAndConvert(value, typeof(Color), out var __converted_value))
                            DebugUtils.ExecuteActionWithTryCatch(() => LabelButton_0.BackgroundColor = (Color) __converted_value, EvvavoObjectDescriptor.gameObject);
                            else
                            Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(BackgroundColor)));
                        }
                    }
                    
                    [Variable("Button color",
            ru: "Цвет кнопки",
            zh: "按钮 颜色",
            ko: "버튼 색")]
                    [SourceTypeContainer(typeof(Color))]
                    public object ButtonColor {
                        // ButtonColor forwards to the button's ButtonColor with the same Color
                        // validation and logging as the other color properties.
                        get => DebugUtils.ExecuteFunctionWithTryCatch(() => LabelButton_0.ButtonColor, EvvavoObjectDescriptor.gameObject); 
                        set
                        {
                            if (Validation.ValidateAndConvert(value, typeof(Color), out var __converted_value))
                            DebugUtils.ExecuteActionWithTryCatch(() => LabelButton_0.ButtonColor = (Color) __converted_value, EvvavoObjectDescriptor.gameObject);
                            else
                            Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(ButtonColor)));
                        }
                    }
                    
                    [Checker("Is pressed",
            ru: "Нажата",
            zh: "被按下",
            ko: "눌림")]
                    public bool IsPressed()
                    {
                        // Asks the button for its current state on each call rather than tracking
                        // presses here.
                        return DebugUtils.ExecuteFunctionWithTryCatch(() => LabelButton_0.IsPressed(), EvvavoObjectDescriptor.gameObject);
                    }
                    
        /// <summary>
        /// Pressed and Released share the "State" event group and the SwitchButton.PressHandler
        /// delegate type.
        /// </summary>
        [EventGroup("State")]
        [LogicEvent("Pressed",
            ru: "Нажата",
            zh: "已按下",
            ko: "눌렀을 때")]
        public event SwitchButton.PressHandler Pressed;

        /// <summary>
        /// Public, so code can raise Pressed directly without a press on the button. The ?. call
        /// makes a raise with no subscribers do nothing.
        /// </summary>
        public void PressedInvoke()
        {
            Pressed?.Invoke();
        }

        [EventGroup("State")]
        [LogicEvent("Released",
            ru: "Отжата",
            zh: "已鬆開",
            ko: "떼었을 때")]
        public event SwitchButton.PressHandler Released;

        /// <summary>
        /// Counterpart of PressedInvoke. It is attached to the button's Released event in the
        /// constructor and is a no-op when nothing subscribes to Released.
        /// </summary>
        public void ReleasedInvoke()
        {
            Released?.Invoke();
        }
                    }
}
