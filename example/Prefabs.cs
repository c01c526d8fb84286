/*
 * Builds in code the objects that the examples drive, one method per type. Each builder makes an
 * inactive root through Root, hangs named children under it with Child, and adds components
 * through Add so they are listed by name in the root's descriptor. It then sets the fields that
 * the components read in Awake, and only then activates the root. Activating last lets each
 * wrapper's Awake find its parts and subscribe to their events instead of running on a half-built
 * hierarchy. Animal is built the same way but has no descriptor.
 */
using AnimalsHelperLibrary;
using Effects;
using Evvavo.Public;
using Evvavo.Types.AdjustableLever_37a2c350ded348e59fede0fc5b2eca93;
using Evvavo.Types.EvvavoVideo360_13abbbfb77e34448b550ba4900fedd4d;
using Evvavo.Types.LabelButton_3f71c4d012bc443cac6b26b85ffe5335;
using Evvavo.Video;
using EvvavoPanoramaInteraction;
using Interactions;
using SwitchButtonLibrary;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Example;

/// <summary>
/// Builds each part's object as its prefab would: inactive, with its hierarchy, components, field values and the
/// names that its wrapper looks up registered in the descriptor, then activated.
/// </summary>
public static class Prefabs
{
    /// <summary>Gift, FloorHanger and PropCupboard02 (a plain EvvavoObject): the descriptor and the object.</summary>
    public static GameObject Simple<T>(string name) where T : EvvavoObject
    {
        // No named components are registered, so the descriptor is discarded and stays empty.
        var root = Root(name, out _);
        root.AddComponent<T>();
        root.SetActive(true);
        return root;
    }

    public static GameObject LabelButton()
    {
        var root = Root("LabelButton", out var descriptor);
        root.AddComponent<LabelButton>();
        Add<InteractableObjectBehaviour>(root, descriptor, "InteractableObjectBehaviour_0");
        var canvas = Child(root, "Canvas");
        Add<CanvasScaler>(canvas, descriptor, "CanvasScaler_0");
        var background = Child(canvas, "Background");
        Add<Image>(background, descriptor, "Image_0");
        // The caption starts as "Button", which ButtonText then reads back.
        Add<TextMeshProUGUI>(Child(background, "Text"), descriptor, "TextMeshProUGUI_0").text = "Button";
        var button = Child(root, "Button");
        Add<MaterialColorChanger>(button, descriptor, "MaterialColorChanger_0");
        Add<SwitchButton>(button, descriptor, "SwitchButton_0");
        Add<SwitchButtonAnimation>(button, descriptor, "SwitchButtonAnimation_0");
        root.SetActive(true);
        return root;
    }

    public static GameObject Lever()
    {
        var root = Root("AdjustableLever", out var descriptor);
        var lever = root.AddComponent<AdjustableLever>();
        // Set before activation: TiltAnglePercentage reads and writes this handle's local Z
        // rotation.
        lever.handle = Child(root, "Handle").transform;
        // These sit on the root itself, and the lever's Awake still finds them because
        // GetComponentInChildren also searches the object it is called on.
        Add<HighlightOverrider>(root, descriptor, "HighlightOverrider_0");
        Add<MaterialColorChanger>(root, descriptor, "MaterialColorChanger_0");
        Add<GrabableObject>(root, descriptor, "GrabableObject_0");
        root.SetActive(true);
        return root;
    }

    /// <summary>A clip of the given length on the sphere, and the player's panel with its close button.</summary>
    public static GameObject Video360(double clipLength, Transform player)
    {
        var root = Root("EvvavoVideo360", out var descriptor);
        Add<InteractableObjectBehaviour>(root, descriptor, "InteractableObjectBehaviour_0");
        Add<NetworkObject>(root, descriptor, "NetworkObject_1");
        Add<NetworkEvvavoVideoBase>(root, descriptor, "NetworkEvvavoVideoBase_1");
        Add<NetworkPanoramaInteraction>(root, descriptor, "NetworkPanoramaInteraction_0");
        Add<Unclonable>(root, descriptor, "Unclonable_0");
        Add<Evvavo.PlatformAdapter.UniversalPointableObject>(root, descriptor, "UniversalPointableObject_0");
        var sphere = Child(root, "Sphere");
        // EvvavoVideo360 requires a VideoPlayer, so adding it adds one on the sphere too, and the
        // clip goes on that player.
        sphere.AddComponent<EvvavoVideo360>().GetComponent<VideoPlayer>().clip = new VideoClip(clipLength);
        Add<PanoramaInteraction>(sphere, descriptor, "PanoramaInteractionHandler_0").player = player;
        var canvas = Child(root, "Canvas");
        Add<CanvasScaler>(canvas, descriptor, "CanvasScaler_0");
        Add<GraphicRaycaster>(canvas, descriptor, "GraphicRaycaster_0");
        // EvvavoVideoUI's Awake subscribes to closeButton, so closeButton must be assigned before
        // the root is activated.
        var ui = Add<EvvavoVideoUI>(canvas, descriptor, "EvvavoVideo360UI_0");
        ui.panel = Child(canvas, "Panel");
        Add<LayoutElement>(ui.panel, descriptor, "LayoutElement_0");
        // Fifteen images, Image_0 to Image_14, each registered under its child's name.
        for (int i = 0; i <= 14; i++) Add<Image>(Child(ui.panel, "Image_" + i), descriptor, "Image_" + i);
        var timeline = Child(ui.panel, "Timeline");
        Add<Slider>(timeline, descriptor, "Slider_0");
        Add<EvvavoVideoTimeline>(timeline, descriptor, "EvvavoVideo360Timeline_0");
        Add<TextMeshProUGUI>(Child(ui.panel, "Time"), descriptor, "TextMeshProUGUI_0");
        Add<EvvavoVideoPlayButton>(Child(ui.panel, "Play"), descriptor, "EvvavoVideo360PlayButton_1");
        // Each pass overwrites closeButton, so after the loop it holds the last one,
        // EvvavoVideo360UIButton_2; all four are still registered.
        foreach (var name in new[] { "EvvavoVideoUIButton_0", "EvvavoVideo360UIButton_0", "EvvavoVideo360UIButton_1", "EvvavoVideo360UIButton_2" })
            ui.closeButton = Add<EvvavoVideoUIButton>(Child(ui.panel, name), descriptor, name);
        // The panel starts hidden until ShowPlayer. The UI's Awake still runs, because it sits on
        // the canvas, not on the panel.
        ui.panel.SetActive(false);
        root.SetActive(true);
        return root;
    }

    /// <summary>
    /// An animal with 003's helpers: the parent body, the model with its root collider and its limbs on joints,
    /// its sounds, and its speech bubble with header and message. Spawn the NetworkObject before use.
    /// </summary>
    public static GameObject Animal()
    {
        var root = new GameObject("Animal");
        // Inactive while built, as in Root, but with no descriptor, since nothing here is
        // registered by name.
        root.SetActive(false);
        root.AddComponent<Rigidbody>();
        root.AddComponent<NetworkObject>();
        var model = Child(root, "Model");
        // This collider on the model is the one handed to RagdollHelper as its root collider.
        var rootCollider = model.AddComponent<Collider>();
        var hips = Child(model, "Hips");
        hips.AddComponent<Rigidbody>().isKinematic = true;
        hips.AddComponent<Collider>();
        foreach (var name in new[] { "Head", "Leg" })
        {
            var limb = Child(hips, name);
            limb.transform.localPosition = new Vector3(0f, name == "Head" ? 0.5f : -0.5f, 0f);
            limb.AddComponent<Rigidbody>().isKinematic = true;
            limb.AddComponent<Collider>();
            var joint = limb.AddComponent<Joint>();
            joint.anchor = new Vector3(0f, 0.1f, 0f);
            // Head sits 0.5 above the hips and Leg 0.5 below, so the connected anchors are (0,
            // 0.5, 0) and (0, -0.5, 0).
            joint.connectedAnchor = limb.transform.localPosition;
        }
        model.AddComponent<RagdollHelper>().rootColliders = new[] { rootCollider };
        model.AddComponent<NetworkRagdollHelper>();
        // Audioble requires an AudioSource, which is added with it. Clips follow AnimalSoundType's
        // order, Idle, Voice, Hurt, because Audioble indexes them by the enum's value. At 44100
        // samples a second, 88200, 44100 and 22050 samples last 2, 1 and 0.5 seconds.
        model.AddComponent<Audioble>().clips = new[]
        {
            AudioClip.Create("idle", 88200, 1, 44100, false),
            AudioClip.Create("voice", 44100, 1, 44100, false),
            AudioClip.Create("hurt", 22050, 1, 44100, false)
        };
        model.AddComponent<NetworkAudioble>();
        var talkable = model.AddComponent<Talkable>();
        var bubble = Child(model, "Bubble");
        bubble.transform.localPosition = new Vector3(0f, 2f, 0f);
        talkable.bubble = bubble.AddComponent<CanvasGroup>();
        // Alpha 0 makes the first fade start from fully transparent.
        talkable.bubble.alpha = 0f;
        talkable.headerText = Child(bubble, "Header").AddComponent<TextMeshProUGUI>();
        talkable.messageText = Child(bubble, "Message").AddComponent<TextMeshProUGUI>();
        bubble.SetActive(false);
        model.AddComponent<NetworkTalkable>();
        root.SetActive(true);
        return root;
    }

    /// <summary>
    /// The root is deactivated before any component is added, so no Awake runs until the caller
    /// activates it.
    /// </summary>
    private static GameObject Root(string name, out EvvavoObjectDescriptor descriptor)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        descriptor = root.AddComponent<EvvavoObjectDescriptor>();
        return root;
    }

    /// <summary>
    /// Under an inactive root the child is inactive in the hierarchy but keeps its own active flag,
    /// so it turns on with the root.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Adds the component and lists it in the descriptor under name. The list accepts repeated
    /// names and keeps the calls in order.
    /// </summary>
    private static T Add<T>(GameObject gameObject, EvvavoObjectDescriptor descriptor, string name) where T : Component
    {
        var component = gameObject.AddComponent<T>();
        descriptor.Components.Add(new NamedComponent { Name = name, Component = component });
        return component;
    }
}
