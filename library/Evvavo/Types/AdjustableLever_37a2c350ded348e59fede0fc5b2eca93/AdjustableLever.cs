using Effects;
using Evvavo.Public;
using Interactions;
using UnityEngine;

namespace Evvavo.Types.AdjustableLever_37a2c350ded348e59fede0fc5b2eca93
{
    /// <summary>
    /// A lever whose handle tilts about its Z axis between two end angles, taken in hand through its
    /// GrabableObject. The components are found on this object and its children, inactive ones too.
    /// </summary>
    public class AdjustableLever : EvvavoObject
    {
        public delegate void LeverEventHandler();

        public Transform handle;

        /// <summary>
        /// The handle's angle at 0 %.
        /// </summary>
        public float minAngle = -45f;

        /// <summary>
        /// The handle's angle at 100 %.
        /// </summary>
        public float maxAngle = 45f;

        private MaterialColorChanger _colorChanger;
        private GrabableObject _grabableObject;

        public event LeverEventHandler GrabStarted;
        public event LeverEventHandler GrabEnded;

        public Color Color
        {
            get => _colorChanger.Color;
            set => _colorChanger.Color = value;
        }

        /// <summary>
        /// The handle's position between the end angles as a whole percentage, held at the nearer end beyond them.
        /// </summary>
        public int TiltAnglePercentage
        {
            get => Mathf.RoundToInt(Mathf.InverseLerp(minAngle, maxAngle, Mathf.DeltaAngle(0f, handle.localEulerAngles.z)) * 100f);
            set => handle.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(minAngle, maxAngle, value / 100f));
        }

        private void Awake()
        {
            _colorChanger = GetComponentInChildren<MaterialColorChanger>(true);
            _grabableObject = GetComponentInChildren<GrabableObject>(true);
            _grabableObject.GrabStarted += () => GrabStarted?.Invoke();
            _grabableObject.GrabEnded += () => GrabEnded?.Invoke();
        }
    }
}
