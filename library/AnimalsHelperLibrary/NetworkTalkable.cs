/*
 * Keeps a Talkable component's speech-bubble settings and speech calls in step across the network.
 * On the server, the eight settings are copied into server-writable network variables at spawn and
 * copied again in FixedUpdate whenever they drift. The server also forwards the component's show
 * and hide events as client RPCs. On clients, the variables are pushed into the local Talkable at
 * spawn and on each later change, and the RPCs call SayText or StopSpeaking. The server's Talkable
 * is the source: clients never write back, and the RPC bodies return early on the server.
 */
using Unity.Netcode;
using UnityEngine;

namespace AnimalsHelperLibrary;


public class NetworkTalkable : NetworkBehaviour
{
    //settings
    public NetworkVariable<float> Scale = new (writePerm: NetworkVariableWritePermission.Server);
    /// <summary>
    /// Like Scale above, each setting is writable only by the server; clients read them and copy
    /// them into their own Talkable.
    /// </summary>
    public NetworkVariable<float> FadeTime = new (writePerm: NetworkVariableWritePermission.Server);
    public NetworkVariable<bool> HideBubbleAtTheEndOfReplica = new (writePerm: NetworkVariableWritePermission.Server);
    public NetworkVariable<float> HideDelay = new (writePerm: NetworkVariableWritePermission.Server);
    public NetworkVariable<bool> IsAnimateText = new (writePerm: NetworkVariableWritePermission.Server);
    public NetworkVariable<float> SpeechSpeed = new (writePerm: NetworkVariableWritePermission.Server);
    public NetworkVariable<bool> ShowTextBubble = new (writePerm: NetworkVariableWritePermission.Server);
    public NetworkVariable<bool> BubbleLookAtPlayer = new (writePerm: NetworkVariableWritePermission.Server);
    //behaviour handling

    private Talkable _targetBehaviour;

    public override void OnNetworkSpawn()
    {
        _targetBehaviour = GetComponent<Talkable>();
        if(IsServer)
        {
            // This seeds every variable from the server's Talkable at spawn, so clients receive
            // current settings with the spawn data rather than the variables' defaults.
            Scale.Value = _targetBehaviour.Scale;
            FadeTime.Value = _targetBehaviour.FadeTime;
            HideBubbleAtTheEndOfReplica.Value = _targetBehaviour.HideBubbleAtTheEndOfReplica;
            HideDelay.Value = _targetBehaviour.HideDelay;
            IsAnimateText.Value = _targetBehaviour.IsAnimateText;
            SpeechSpeed.Value = _targetBehaviour.SpeechSpeed;
            ShowTextBubble.Value = _targetBehaviour.ShowTextBubble;
            BubbleLookAtPlayer.Value = _targetBehaviour.BubbleLookAtPlayer;
            // The server hooks only these two events and returns without touching OnValueChanged,
            // since it is the writer and its Talkable already holds these values.
            _targetBehaviour.ShowTextCalled += OnShowTextCalled;
            _targetBehaviour.HideTextCalled += OnHideTextCalled;
            return;
        }

        // OnValueChanged fires only on later changes, so the values already present at spawn are
        // applied here first.
        _targetBehaviour.Scale = Scale.Value;
        _targetBehaviour.FadeTime = FadeTime.Value;
        _targetBehaviour.HideBubbleAtTheEndOfReplica = HideBubbleAtTheEndOfReplica.Value;
        _targetBehaviour.HideDelay = HideDelay.Value;
        _targetBehaviour.IsAnimateText = IsAnimateText.Value;
        _targetBehaviour.SpeechSpeed = SpeechSpeed.Value;
        _targetBehaviour.ShowTextBubble = ShowTextBubble.Value;
        _targetBehaviour.BubbleLookAtPlayer = BubbleLookAtPlayer.Value;
        // These are subscribed only after the initial copy, so from here on each change the server
        // sends overwrites one Talkable field.
        Scale.OnValueChanged += OnScaleChanged;
        FadeTime.OnValueChanged += OnFadeTimeChanged;
        HideBubbleAtTheEndOfReplica.OnValueChanged += OnHideBubbleChanged;
        HideDelay.OnValueChanged += OnHideDelayChanged;
        IsAnimateText.OnValueChanged += OnAnimateTextChanged;
        SpeechSpeed.OnValueChanged += OnSpeechSpeedChanged;
        ShowTextBubble.OnValueChanged += OnShowTextBubbleChanged;
        BubbleLookAtPlayer.OnValueChanged += OnBubbleLookAtPlayerChanged;

    }
    private void OnHideTextCalled()
    {
        HideTextClientRpc();
    }
    /// <summary>
    /// The header and message travel as RPC parameters, so each call sends both strings to every
    /// client.
    /// </summary>
    private void OnShowTextCalled(string header, string message)
    {
        ShowTextClientRpc(header, message);
    }

    [ClientRpc]
    private void ShowTextClientRpc(string header, string message)
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        // SayText takes the message first and the header second, so the order here is the reverse
        // of the RPC's parameters.
        _targetBehaviour.SayText(message,header);
    }
    [ClientRpc]
    private void HideTextClientRpc()
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        _targetBehaviour.StopSpeaking();
    }

    #region networkvar

    /// <summary>
    /// Each handler below ignores the previous value and assigns the new one to the matching
    /// Talkable field on a client.
    /// </summary>
    private void OnBubbleLookAtPlayerChanged(bool previousValue, bool newValue)
    {
        _targetBehaviour.BubbleLookAtPlayer = newValue;
    }

    private void OnShowTextBubbleChanged(bool previousValue, bool newValue)
    {
        _targetBehaviour.ShowTextBubble = newValue;
    }

    private void OnSpeechSpeedChanged(float previousValue, float newValue)
    {
        _targetBehaviour.SpeechSpeed = newValue;
    }

    private void OnAnimateTextChanged(bool previousValue, bool newValue)
    {
        _targetBehaviour.IsAnimateText = newValue;
    }

    private void OnHideDelayChanged(float previousValue, float newValue)
    {
        _targetBehaviour.HideDelay = newValue;
    }

    private void OnHideBubbleChanged(bool previousValue, bool newValue)
    {
        _targetBehaviour.HideBubbleAtTheEndOfReplica = newValue;
    }

    private void OnFadeTimeChanged(float previousValue, float newValue)
    {
        _targetBehaviour.FadeTime = newValue;
    }

    private void OnScaleChanged(float previousValue, float newValue)
    {
        _targetBehaviour.Scale = newValue;
    }

    #endregion
    
    /// <summary>
    /// The server polls its Talkable every physics step because the component raises no event when
    /// a setting changes, and it writes a variable only when it differs.
    /// </summary>
    private void FixedUpdate()
    {
        if(!IsServer)return;
        // Float settings use a 0.001 tolerance: Scale 1.0 against 1.0005 differs by 0.0005 and is
        // not written, while 1.002 differs by 0.002 and is written.
        if (Mathf.Abs(_targetBehaviour.Scale - Scale.Value) > 0.001f)
            Scale.Value = _targetBehaviour.Scale;

        if (Mathf.Abs(_targetBehaviour.FadeTime - FadeTime.Value) > 0.001f)
            FadeTime.Value = _targetBehaviour.FadeTime;
        // Bool settings are compared exactly, so any flip is sent on the next step.
        if (_targetBehaviour.HideBubbleAtTheEndOfReplica != HideBubbleAtTheEndOfReplica.Value)
            HideBubbleAtTheEndOfReplica.Value = _targetBehaviour.HideBubbleAtTheEndOfReplica;
        if (Mathf.Abs(_targetBehaviour.HideDelay - HideDelay.Value) > 0.001f)
            HideDelay.Value = _targetBehaviour.HideDelay;
        if (_targetBehaviour.IsAnimateText != IsAnimateText.Value)
            IsAnimateText.Value = _targetBehaviour.IsAnimateText;
        if (Mathf.Abs(_targetBehaviour.SpeechSpeed - SpeechSpeed.Value) > 0.001f)
            SpeechSpeed.Value = _targetBehaviour.SpeechSpeed;
        if (_targetBehaviour.ShowTextBubble != ShowTextBubble.Value)
            ShowTextBubble.Value = _targetBehaviour.ShowTextBubble;
        if (_targetBehaviour.BubbleLookAtPlayer != BubbleLookAtPlayer.Value)
            BubbleLookAtPlayer.Value = _targetBehaviour.BubbleLookAtPlayer;
    }

    public override void OnNetworkDespawn()
    {
        // The server removes the two event handlers it added at spawn.
        if (IsServer)
        {
            _targetBehaviour.ShowTextCalled -= OnShowTextCalled;
            _targetBehaviour.HideTextCalled -= OnHideTextCalled;
            return;
        }
        
        // Clients detach the eight OnValueChanged handlers, so a despawned object's Talkable is no
        // longer updated.
        Scale.OnValueChanged -= OnScaleChanged;
        FadeTime.OnValueChanged -= OnFadeTimeChanged;
        HideBubbleAtTheEndOfReplica.OnValueChanged -= OnHideBubbleChanged;
        HideDelay.OnValueChanged -= OnHideDelayChanged;
        IsAnimateText.OnValueChanged -= OnAnimateTextChanged;
        SpeechSpeed.OnValueChanged -= OnSpeechSpeedChanged;
        ShowTextBubble.OnValueChanged -= OnShowTextBubbleChanged;
        BubbleLookAtPlayer.OnValueChanged -= OnBubbleLookAtPlayerChanged;
        
    }
}
