using Unity.Netcode;

namespace AnimalsHelperLibrary;

/// <summary>
/// The client RPCs that replay the server's sound calls on clients.
/// </summary>
public partial class NetworkAudioble
{
    [ClientRpc]
    private void PlayLoopedClientRpc(AnimalSoundType type)
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        _targetBehaviour.PlayLooped(type);
    }

    [ClientRpc]
    private void PlayOneShootClientRpc(AnimalSoundType type)
    {
        //if we're a server or host, we dont care
        if (IsServer || IsHost) return;
        _targetBehaviour.PlayOneShoot(type);
    }
}
