// Stand-in for the platform's libraries that the types use: the video base and player panel (Evvavo.Video),
// the panorama (EvvavoPanoramaInteraction), the colour and highlight effects (Effects), grabbing (Interactions)
// and the pressable button (SwitchButtonLibrary). The hand, pointer and player that drive them are the host's.
using System;
using Evvavo.Public;
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Video
{
    public class EvvavoVideoBase : EvvavoObject
    {
        public enum LoopBehaviourOptions
        {
            Looped,
            NotLooped
        }
    }

    /// <summary>The player's panel, shown and hidden as a whole, and its close button.</summary>
    public class EvvavoVideoUI : MonoBehaviour
    {
        public delegate void EvvavoVideo360Event();

        public GameObject panel;
        public EvvavoVideoUIButton closeButton;

        public event EvvavoVideo360Event CloseButtonPressed;

        private void Awake()
        {
            closeButton.Clicked += () => CloseButtonPressed?.Invoke();
        }

        public void ShowPlayer() => panel.SetActive(true);
        public void HidePlayer() => panel.SetActive(false);
    }

    public class EvvavoVideoUIButton : MonoBehaviour
    {
        public event Action Clicked;

        /// <summary>The pointer's click.</summary>
        public void Click() => Clicked?.Invoke();
    }

    public class EvvavoVideoPlayButton : EvvavoVideoUIButton
    {
    }

    public class EvvavoVideoTimeline : MonoBehaviour
    {
    }

    public class NetworkEvvavoVideoBase : NetworkBehaviour
    {
    }
}

namespace EvvavoPanoramaInteraction
{
    public class PanoramaInteraction : MonoBehaviour
    {
        public enum PlayerLockOptions
        {
            Lock,
            DontLock
        }

        private bool _inside;

        /// <summary>The platform's player, given by the host.</summary>
        public Transform player;

        public PlayerLockOptions SetLockOption { get; set; }

        /// <summary>Moves the player to the panorama's centre; with Lock, the player stays there but may turn the head.</summary>
        public void TeleportPlayerInPanorama()
        {
            player.position = transform.position;
            _inside = true;
        }

        private void Update()
        {
            if (_inside && SetLockOption == PlayerLockOptions.Lock) player.position = transform.position;
        }
    }

    public class NetworkPanoramaInteraction : NetworkBehaviour
    {
    }
}

namespace Effects
{
    /// <summary>Holds the colour that it applies to its object's material.</summary>
    public class MaterialColorChanger : MonoBehaviour
    {
        public Color Color { get; set; } = Color.white;
    }

    public class HighlightOverrider : MonoBehaviour
    {
    }
}

namespace Interactions
{
    public class GrabableObject : MonoBehaviour
    {
        public event Action GrabStarted;
        public event Action GrabEnded;

        /// <summary>The hand takes the object.</summary>
        public void Grab() => GrabStarted?.Invoke();

        /// <summary>The hand lets the object go.</summary>
        public void Release() => GrabEnded?.Invoke();
    }
}

namespace SwitchButtonLibrary
{
    public class SwitchButton : MonoBehaviour
    {
        public delegate void PressHandler();

        public bool IsPressed { get; private set; }

        public event PressHandler Pressed;
        public event PressHandler Released;

        /// <summary>The hand or pointer presses the button down.</summary>
        public void Press()
        {
            IsPressed = true;
            Pressed?.Invoke();
        }

        /// <summary>The hand or pointer lets the button up.</summary>
        public void Release()
        {
            IsPressed = false;
            Released?.Invoke();
        }
    }

    public class SwitchButtonAnimation : MonoBehaviour
    {
    }
}
