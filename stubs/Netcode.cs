// Stand-in for Unity's Netcode for GameObjects (Unity.Netcode). There is no transport: the host's part spawns
// each copy as a server, a host or a client, gives a client copy's NetworkVariables the server copy's values
// and invokes a client copy's ClientRpcs, as the network would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkObject : MonoBehaviour
    {
        /// <summary>
        /// Stand-in only: spawns this copy on a server (with isHost, a host) or, with isServer false, on a client,
        /// and calls OnNetworkSpawn on the NetworkBehaviours of its object.
        /// </summary>
        public void Spawn(bool isServer, bool isHost = false)
        {
            foreach (var behaviour in GetComponentsInChildren<NetworkBehaviour>(true))
            {
                behaviour.IsServer = isServer;
                behaviour.IsHost = isServer && isHost;
                behaviour.OnNetworkSpawn();
            }
        }

        public void Despawn()
        {
            foreach (var behaviour in GetComponentsInChildren<NetworkBehaviour>(true)) behaviour.OnNetworkDespawn();
        }
    }

    public abstract class NetworkBehaviour : MonoBehaviour
    {
        public bool IsServer { get; internal set; }
        public bool IsHost { get; internal set; }

        public virtual void OnNetworkSpawn()
        {
        }

        public virtual void OnNetworkDespawn()
        {
        }
    }

    public enum NetworkVariableReadPermission
    {
        Everyone,
        Owner
    }

    public enum NetworkVariableWritePermission
    {
        Server,
        Owner
    }

    public class NetworkVariable<T>
    {
        public delegate void OnValueChangedDelegate(T previousValue, T newValue);

        private T _value;

        /// <summary>Raised when the value changes.</summary>
        public OnValueChangedDelegate OnValueChanged;

        public NetworkVariable(T value = default, NetworkVariableReadPermission readPerm = NetworkVariableReadPermission.Everyone,
            NetworkVariableWritePermission writePerm = NetworkVariableWritePermission.Server)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value)) return;
                var previous = _value;
                _value = value;
                OnValueChanged?.Invoke(previous, value);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute
    {
    }
}
