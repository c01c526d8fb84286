using System.Linq;
using AnimalsHelperLibrary;
using Example;
using Unity.Netcode;
using UnityEngine;
using Xunit;

namespace Tests;

/// <summary>003 AnimalsHelperLibrary, on one machine and between a server copy and a client copy.</summary>
public class AnimalTests
{
    private static (GameObject server, GameObject client) SpawnedPair()
    {
        var server = Prefabs.Animal();
        var client = Prefabs.Animal();
        Play.Spawn(server, client);
        Play.Frames(1);
        return (server, client);
    }

    [Fact]
    public void FallAsleepThenWakeUp()
    {
        var animal = Prefabs.Animal();
        var ragdoll = animal.GetComponentInChildren<RagdollHelper>();
        var animator = ragdoll.GetComponent<Animator>();
        var parentBody = animal.GetComponent<Rigidbody>();
        var hips = animal.GetComponentsInChildren<Rigidbody>()[1];
        var colliders = animal.GetComponentsInChildren<Collider>();
        Play.Frames(1);

        // colliders[0] is the first collider in tree order. The test expects dying to turn that
        // one off and every later collider on, and waking to do the reverse.
        ragdoll.Die();
        Assert.False(animator.enabled);
        Assert.False(hips.isKinematic);
        Assert.True(parentBody.isKinematic);
        Assert.False(colliders[0].enabled);
        Assert.All(colliders.Skip(1), c => Assert.True(c.enabled));

        // The hips start from y -1. Half a second of waking is expected to bring y into
        // -0.7..-0.3, and the animator should come back only between 0.5 s and 1.1 s.
        hips.transform.localPosition = new Vector3(0f, -1f, 0f);
        ragdoll.Die();
        ragdoll.Resurrect();
        Play.Seconds(0.5f);
        Assert.False(animator.enabled);
        Assert.InRange(hips.transform.localPosition.y, -0.7f, -0.3f);
        Play.Seconds(0.6f);
        Assert.True(animator.enabled);
        Assert.False(parentBody.isKinematic);
        Assert.True(hips.isKinematic);
        Assert.True(colliders[0].enabled);
        Assert.All(colliders.Skip(1), c => Assert.False(c.enabled));
    }

    [Fact]
    public void RescalingTheParentRestoresTheJointAnchors()
    {
        var animal = Prefabs.Animal();
        var joint = animal.GetComponentInChildren<Joint>();
        Play.Frames(1);

        // Doubling the scale and then setting an anchor of 0.2 should give 0.1 after one frame,
        // which is the anchor divided by the new scale factor of 2.
        animal.transform.localScale = new Vector3(2f, 2f, 2f);
        joint.anchor = new Vector3(0f, 0.2f, 0f);
        Play.Frames(1);

        Assert.Equal(new Vector3(0f, 0.1f, 0f), joint.anchor);
    }

    [Fact]
    public void ServerDieAndResurrectAreReplayedOnClients()
    {
        var (server, client) = SpawnedPair();
        var serverRagdoll = server.GetComponentInChildren<RagdollHelper>();
        var clientNetwork = client.GetComponentInChildren<NetworkRagdollHelper>();
        var clientAnimator = client.GetComponentInChildren<Animator>();
        int serverDies = 0;
        serverRagdoll.DieCalled += () => serverDies++;

        // Only the server copy's Die is counted. The client copy changes only through the RPC, so
        // its disabled animator shows that the death was replayed.
        serverRagdoll.Die();
        Play.Rpc(clientNetwork, "DieClientRpc");
        Assert.Equal(1, serverDies);
        Assert.False(clientAnimator.enabled);

        serverRagdoll.Resurrect();
        Play.Rpc(clientNetwork, "ResurrectClientRpc");
        // 1.1 s is the same span the single-machine test gives the animator to come back.
        Play.Seconds(1.1f);
        Assert.True(clientAnimator.enabled);
    }

    [Fact]
    public void SoundIsPlayedOnceLoopedAndStopped()
    {
        var sounds = Prefabs.Animal().GetComponentInChildren<Audioble>();
        var source = sounds.GetComponent<AudioSource>();

        sounds.PlayOneShoot(AnimalSoundType.Voice);
        Assert.Equal("voice", source.oneShot.name);
        Play.Seconds(1.1f);
        Assert.False(source.isPlaying);

        sounds.PlayLooped(AnimalSoundType.Idle);
        Play.Seconds(5f);
        Assert.Equal("idle", source.clip.name);
        Assert.True(source.isPlaying);

        sounds.StopAudio();
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void ServerSoundsAreReplayedOnClients()
    {
        var (server, client) = SpawnedPair();
        var clientNetwork = client.GetComponentInChildren<NetworkAudioble>();
        var clientSource = client.GetComponentInChildren<AudioSource>();
        int serverCalls = 0;
        server.GetComponentInChildren<Audioble>().PlayOneShootCalled += _ => serverCalls++;

        server.GetComponentInChildren<Audioble>().PlayOneShoot(AnimalSoundType.Hurt);
        // The server's own call is counted through PlayOneShootCalled. The client plays only what
        // the RPC argument names, so Hurt is expected to give the clip named hurt.
        Play.Rpc(clientNetwork, "PlayOneShootClientRpc", AnimalSoundType.Hurt);
        Assert.Equal(1, serverCalls);
        Assert.Equal("hurt", clientSource.oneShot.name);

        Play.Rpc(clientNetwork, "PlayLoopedClientRpc", AnimalSoundType.Idle);
        Assert.Equal("idle", clientSource.clip.name);
        Assert.True(clientSource.loop);

        Play.Rpc(clientNetwork, "StopClientRpc");
        Assert.False(clientSource.isPlaying);
    }

    [Fact]
    public void ClientRpcsDoNothingOnAHost()
    {
        var animal = Prefabs.Animal();
        // Spawned as a host, the copy is server and client at once. The asserts expect each client
        // RPC sent to it to leave no ragdoll, no sound and no bubble.
        animal.GetComponent<NetworkObject>().Spawn(isServer: true, isHost: true);
        var talkable = animal.GetComponentInChildren<Talkable>();

        Play.Rpc(animal.GetComponentInChildren<NetworkRagdollHelper>(), "DieClientRpc");
        Play.Rpc(animal.GetComponentInChildren<NetworkAudioble>(), "PlayLoopedClientRpc", AnimalSoundType.Idle);
        Play.Rpc(animal.GetComponentInChildren<NetworkTalkable>(), "ShowTextClientRpc", "Dog", "Woof!");
        Play.Seconds(1f);

        Assert.True(animal.GetComponentInChildren<Animator>().enabled);
        Assert.False(animal.GetComponentInChildren<AudioSource>().isPlaying);
        Assert.False(talkable.bubble.gameObject.activeSelf);
    }

    [Fact]
    public void SayTextTypesTheMessageOutThenHidesTheBubbleAfterTheDelay()
    {
        var talkable = Prefabs.Animal().GetComponentInChildren<Talkable>();

        // "Hello, traveller!" has 17 characters, so 1 to 16 shown characters means typing is under
        // way. The argument order of StartsWith checks that the full message begins with the shown
        // text.
        talkable.SayText("Hello, traveller!", "Cat");
        Play.Seconds(0.6f);
        Assert.True(talkable.bubble.gameObject.activeSelf);
        Assert.Equal(1f, talkable.bubble.alpha);
        Assert.Equal("Cat", talkable.headerText.text);
        Assert.InRange(talkable.messageText.text.Length, 1, 16);
        Assert.StartsWith(talkable.messageText.text, "Hello, traveller!");

        // The full text is expected by 1.6 s. The bubble is still up at 3.1 s and gone by 4.1 s,
        // so the hide delay ends between those times.
        Play.Seconds(1f);
        Assert.Equal("Hello, traveller!", talkable.messageText.text);
        Play.Seconds(1.5f);
        Assert.True(talkable.bubble.gameObject.activeSelf);
        Play.Seconds(1f);
        Assert.False(talkable.bubble.gameObject.activeSelf);
    }

    [Fact]
    public void SayTextAtOnceStaysUntilStopSpeakingAndFacesThePlayer()
    {
        var talkable = Prefabs.Animal().GetComponentInChildren<Talkable>();
        var player = new GameObject("Player").AddComponent<Camera>();
        player.transform.position = new Vector3(10f, 2f, 0f);
        talkable.IsAnimateText = false;
        talkable.HideBubbleAtTheEndOfReplica = false;

        talkable.SayText("Meow.", "Cat");
        Play.Frames(1);
        Assert.Equal("Meow.", talkable.messageText.text);
        Play.Seconds(5f);
        Assert.True(talkable.bubble.gameObject.activeSelf);
        Assert.Equal(Quaternion.Euler(0f, 90f, 0f), talkable.bubble.transform.rotation);

        talkable.StopSpeaking();
        Play.Seconds(0.5f);
        Assert.False(talkable.bubble.gameObject.activeSelf);
        player.enabled = false;

        // With ShowTextBubble off, saying text must leave the bubble hidden.
        talkable.ShowTextBubble = false;
        talkable.SayText("Purr.", "Cat");
        Play.Seconds(0.5f);
        Assert.False(talkable.bubble.gameObject.activeSelf);
    }

    [Fact]
    public void ServerSettingsAreSyncedToClients()
    {
        var server = Prefabs.Animal();
        var client = Prefabs.Animal();
        // HideDelay set before spawning is expected on the client copy right after spawn, while
        // later changes reach it only through Play.Sync.
        server.GetComponentInChildren<Talkable>().HideDelay = 5f;
        Play.Spawn(server, client);
        Play.Frames(1);
        var serverTalkable = server.GetComponentInChildren<Talkable>();
        var serverNetwork = server.GetComponentInChildren<NetworkTalkable>();
        var clientTalkable = client.GetComponentInChildren<Talkable>();
        Assert.Equal(5f, clientTalkable.HideDelay);
        Assert.Equal(serverTalkable.SpeechSpeed, serverNetwork.SpeechSpeed.Value);
        Assert.True(serverNetwork.ShowTextBubble.Value);

        serverTalkable.Scale = 2f;
        serverTalkable.IsAnimateText = false;
        // One frame is expected to carry the new Scale and IsAnimateText into the server's network
        // variables. The client copy still keeps its old values until Play.Sync.
        Play.Frames(1);
        Assert.Equal(2f, serverNetwork.Scale.Value);
        Assert.False(serverNetwork.IsAnimateText.Value);

        Play.Sync(server, client);
        Assert.Equal(2f, clientTalkable.Scale);
        Assert.False(clientTalkable.IsAnimateText);
    }

    [Fact]
    public void ServerSpeechIsShownAndHiddenOnClients()
    {
        var (server, client) = SpawnedPair();
        var clientNetwork = client.GetComponentInChildren<NetworkTalkable>();
        var clientTalkable = client.GetComponentInChildren<Talkable>();
        string sent = null;
        // The handler joins header and message, so one string shows both the order of the
        // arguments and their values.
        server.GetComponentInChildren<Talkable>().ShowTextCalled += (header, message) => sent = header + ": " + message;

        server.GetComponentInChildren<Talkable>().SayText("Woof!", "Dog");
        Play.Rpc(clientNetwork, "ShowTextClientRpc", "Dog", "Woof!");
        Play.Seconds(1f);
        Assert.Equal("Dog: Woof!", sent);
        Assert.Equal("Dog", clientTalkable.headerText.text);
        Assert.Equal("Woof!", clientTalkable.messageText.text);

        // After HideTextClientRpc, the client's bubble is expected to be hidden within 0.5 s.
        Play.Rpc(clientNetwork, "HideTextClientRpc");
        Play.Seconds(0.5f);
        Assert.False(clientTalkable.bubble.gameObject.activeSelf);
    }
}
