using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Unity.Netcode;
using UnityEngine;

namespace Example;

/// <summary>
/// The host's part: plays frames, runs the logic's actions and waits for them, and plays the network between a
/// server copy and a client copy, as there is no transport.
/// </summary>
public static class Play
{
    public const float FrameLength = 0.1f;

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.PlayFrame(FrameLength);
    }

    public static void Seconds(float seconds) => Frames((int)MathF.Ceiling(seconds / FrameLength - 0.001f));

    /// <summary>Runs a wrapper's action on the behaviour and plays frames until it ends; returns how many.</summary>
    public static int Action(MonoBehaviour runner, IEnumerator action)
    {
        bool done = false;
        runner.StartCoroutine(Then(action, () => done = true));
        int frames = 0;
        for (; !done && frames < 1000; frames++) Host.PlayFrame(FrameLength);
        return frames;
    }

    private static IEnumerator Then(IEnumerator action, System.Action done)
    {
        yield return action;
        done();
    }

    /// <summary>
    /// Spawns a server copy, then a client copy that holds the server copy's NetworkVariable values from its spawn.
    /// </summary>
    public static void Spawn(GameObject server, GameObject client)
    {
        server.GetComponent<NetworkObject>().Spawn(isServer: true);
        Sync(server, client);
        client.GetComponent<NetworkObject>().Spawn(isServer: false);
    }

    /// <summary>Gives each NetworkVariable of the client copy the server copy's value.</summary>
    public static void Sync(GameObject server, GameObject client)
    {
        var pairs = server.GetComponentsInChildren<NetworkBehaviour>().Zip(client.GetComponentsInChildren<NetworkBehaviour>());
        foreach (var (serverCopy, clientCopy) in pairs)
        foreach (var field in serverCopy.GetType().GetFields()
                     .Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(NetworkVariable<>)))
        {
            var value = field.FieldType.GetProperty("Value");
            value.SetValue(field.GetValue(clientCopy), value.GetValue(field.GetValue(serverCopy)));
        }
    }

    /// <summary>Invokes a ClientRpc on a copy, as the network does on each client (and on a host).</summary>
    public static void Rpc(NetworkBehaviour copy, string rpc, params object[] args) =>
        copy.GetType().GetMethod(rpc, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(copy, args);
}
