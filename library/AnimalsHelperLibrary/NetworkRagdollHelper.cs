/*
 * Mirrors ragdoll death and resurrection from the server to clients. On the server, the sibling
 * RagdollHelper's Die and Resurrect events become client RPCs. On each client, those RPCs call Die
 * or Resurrect on the local RagdollHelper, and the RPC bodies return early on the server.
 */
using Unity.Netcode;

namespace AnimalsHelperLibrary;

public class NetworkRagdollHelper : NetworkBehaviour
{
    private RagdollHelper _targetBehaviour;

    public override void OnNetworkSpawn()
    {
        // Fetched before the server check because the client-side RPCs also use it.
        _targetBehaviour = GetComponent<RagdollHelper>();
        if (!IsServer) return;
        _targetBehaviour.DieCalled += OnDieCalled;
        _targetBehaviour.ResurrectCalled += OnResurrectCalled;
    }

    private void OnResurrectCalled()
    {
        ResurrectClientRpc();
    }

    private void OnDieCalled()
    {
        DieClientRpc();
    }

    [ClientRpc]
    private void ResurrectClientRpc()
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        _targetBehaviour.Resurrect();
    }

    [ClientRpc]
    private void DieClientRpc()
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        _targetBehaviour.Die();
    }

    public override void OnNetworkDespawn()
    {
        // This matches OnNetworkSpawn, which subscribes only on the server.
        if (!IsServer) return;
        _targetBehaviour.DieCalled -= OnDieCalled;
        _targetBehaviour.ResurrectCalled -= OnResurrectCalled;
    }
}
