/*
 * Wraps a lever GameObject so scripting logic can read and set the lever's color and tilt
 * percentage and react when it is grabbed or released. The constructor resolves the lever and
 * three named components from the object's descriptor. It then forwards the lever's grab events
 * through the wrapper's own events. Every property read and write runs through try/catch helpers
 * tied to the descriptor's GameObject. Setters first validate and convert the incoming dynamic
 * value.
 */
using System;
using System.Linq;
using Evvavo;
using Evvavo.Public;
using Effects;
using Interactions;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

namespace Evvavo.Types.AdjustableLever_37a2c350ded348e59fede0fc5b2eca93
{
    public class AdjustableLeverWrapper : Wrapper
    {
        public readonly EvvavoObjectDescriptor EvvavoObjectDescriptor;
        public readonly AdjustableLever AdjustableLever_0;
        public readonly HighlightOverrider HighlightOverrider_0;
        public readonly MaterialColorChanger MaterialColorChanger_0;
        public readonly GrabableObject GrabableObject_0;
        public AdjustableLeverWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on this same GameObject; if it is missing, the next line
            // throws a NullReferenceException.
            EvvavoObjectDescriptor = gameObject.GetComponent<EvvavoObjectDescriptor>();
            // The cast throws if the first EvvavoObject found (inactive children included) is not
            // an AdjustableLever, and the event hookups below then never run.
            AdjustableLever_0 = (AdjustableLever)EvvavoObjectDescriptor.GetComponentInChildren<EvvavoObject>(true);
            // Components are matched by exact Name, and if none matches, the null-conditional
            // yields null, so the field stays null rather than the constructor throwing.
            HighlightOverrider_0 = (HighlightOverrider)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "HighlightOverrider_0")?.Component;
            MaterialColorChanger_0 = (MaterialColorChanger)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "MaterialColorChanger_0")?.Component;
            GrabableObject_0 = (GrabableObject)EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "GrabableObject_0")?.Component;
             
            // The lever's events now call this wrapper's handlers, so the lever keeps a reference
            // to the wrapper, and the wrapper's events fire each time the lever's do.
            AdjustableLever_0.GrabStarted += GrabStartedInvoke;
            AdjustableLever_0.GrabEnded += GrabEndedInvoke;
        }


        [Variable("Lever color", ru: "Цвет рычага", zh: "控制桿顏色", ko: "레버 색상")]
        [SourceTypeContainer(typeof(UnityEngine.Color))]
        public dynamic Color
        {
            get
            {
                return DebugUtils.ExecuteFunctionWithTryCatch(() => AdjustableLever_0.Color, EvvavoObjectDescriptor.gameObject);
            }

            set
            {
                // A value that cannot be converted to Color is only logged, and the lever keeps
                // its previous color.
                if (!Validation.ValidateAndConvert(value, typeof(UnityEngine.Color), out dynamic __converted_value))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(Color)));
                }
                else
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => {AdjustableLever_0.Color = __converted_value;}, EvvavoObjectDescriptor.gameObject);
                }
                
            }
        }


        [Variable("Lever position in percentage", ru: "Положение рычага в процентах", zh: "槓桿位置百分比", ko: "레버 위치(백분율)")]
        [SourceTypeContainer(typeof(int))]
        public dynamic TiltAnglePercentage
        {
            get
            {
                return DebugUtils.ExecuteFunctionWithTryCatch(() => AdjustableLever_0.TiltAnglePercentage, EvvavoObjectDescriptor.gameObject);
            }

            set
            {
                // The value is only converted to int; nothing here limits it to 0–100, so any
                // range rule is left to the lever's own setter.
                if (!Validation.ValidateAndConvert(value, typeof(int), out dynamic __converted_value))
                {
                    Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, nameof(TiltAnglePercentage)));
                }
                else
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => {AdjustableLever_0.TiltAnglePercentage = __converted_value;}, EvvavoObjectDescriptor.gameObject);
                }
                
            }
        }


        [LogicEvent("Lever was taken in hand", ru: "Рычаг взять в руку", zh: "槓桿被拿在手上", ko: "레버가 손에 잡혔습니다")]
        [EventGroup("State")]
        public event AdjustableLever.LeverEventHandler GrabStarted;
        public void GrabStartedInvoke()
        {
            // The null-conditional makes a grab with no subscribers a no-op.
            GrabStarted?.Invoke();
        }

        [LogicEvent("Lever was released from the hand", ru: "Рычаг выпущен из руки", zh: "控制桿從手上鬆開", ko: "레버가 손에서 풀렸습니다")]
        [EventGroup("State")]
        public event AdjustableLever.LeverEventHandler GrabEnded;
        public void GrabEndedInvoke()
        {
            GrabEnded?.Invoke();
        }

    }
}
