/*
 * Mirrors sound commands from the server to clients: on the server, the play and stop events
 * raised by the sibling Audioble component are forwarded as client RPCs. On each client, the RPC
 * then calls Audioble directly. The RPC bodies return early on the server, where the events were
 * raised, and the event subscriptions exist only on the server between spawn and despawn.
 */
using Unity.Netcode;

namespace AnimalsHelperLibrary;

public partial class NetworkAudioble : NetworkBehaviour
{
    private Audioble _targetBehaviour;


    public override void OnNetworkSpawn()
    {
        // Resolved on every peer, because clients need it inside the RPC bodies even though only
        // the server subscribes to its events.
        _targetBehaviour = GetComponent<Audioble>();
        if (!IsServer) return;
        _targetBehaviour.PlayOneShootCalled += OnPlayOneShootCalled;
        _targetBehaviour.PlayLoopedCalled += OnPlayLoopedCalled;
        _targetBehaviour.StopCalled += OnStopCalled;
    }

    private void OnStopCalled()
    {
        StopClientRpc();
    }

    private void OnPlayLoopedCalled(AnimalSoundType type)
    {
        PlayLoopedClientRpc(type);

    }

    private void OnPlayOneShootCalled(AnimalSoundType type)
    {
        PlayOneShootClientRpc(type);
    }

    [ClientRpc]
    private void StopClientRpc()
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        _targetBehaviour.StopAudio();
    }
    
    public override void OnNetworkDespawn()
    {
        // Clients never subscribed in OnNetworkSpawn, so only the server has handlers to remove.
        if (!IsServer) return;
        _targetBehaviour.PlayOneShootCalled -= OnPlayOneShootCalled;
        _targetBehaviour.PlayLoopedCalled -= OnPlayLoopedCalled;
        _targetBehaviour.StopCalled -= OnStopCalled;
    }


}
