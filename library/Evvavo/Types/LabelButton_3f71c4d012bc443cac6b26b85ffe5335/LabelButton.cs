/*
 * Exposes a button's caption, its colours and its pressed state, and raises its SwitchButton's
 * press and release again as its own events. Awake keeps the first matching component found on
 * this object or beneath it, and each property reads and writes that component directly.
 */
using Effects;
using Evvavo.Public;
using SwitchButtonLibrary;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.LabelButton_3f71c4d012bc443cac6b26b85ffe5335
{
    /// <summary>
    /// A button with a caption on a background, pressed by the hand or pointer through its SwitchButton. The
    /// components are found on this object and its children, inactive ones too.
    /// </summary>
    public class LabelButton : EvvavoObject
    {
        private TextMeshProUGUI _text;
        private Image _background;
        private MaterialColorChanger _colorChanger;
        private SwitchButton _switchButton;

        public event SwitchButton.PressHandler Pressed;
        public event SwitchButton.PressHandler Released;

        public string ButtonText
        {
            get => _text.text;
            set => _text.text = value;
        }

        public Color TextColor
        {
            get => _text.color;
            set => _text.color = value;
        }

        public Color BackgroundColor
        {
            get => _background.color;
            set => _background.color = value;
        }

        public Color ButtonColor
        {
            get => _colorChanger.Color;
            set => _colorChanger.Color = value;
        }

        private void Awake()
        {
            // The true argument includes inactive children, so the parts are found even while they
            // are hidden.
            _text = GetComponentInChildren<TextMeshProUGUI>(true);
            _background = GetComponentInChildren<Image>(true);
            _colorChanger = GetComponentInChildren<MaterialColorChanger>(true);
            _switchButton = GetComponentInChildren<SwitchButton>(true);
            // Subscribers to Pressed and Released get the SwitchButton's events only after this
            // Awake has run.
            _switchButton.Pressed += () => Pressed?.Invoke();
            _switchButton.Released += () => Released?.Invoke();
        }

        public bool IsPressed()
        {
            // Follows the SwitchButton's own flag, which is set on press and cleared on release.
            return _switchButton.IsPressed;
        }
    }
}
