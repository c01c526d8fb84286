/*
 * Gives typed access to a Gift object on a Unity GameObject: the constructor reads the descriptor
 * component from the given object, then takes the first EvvavoObject under that descriptor and
 * casts it to Gift.
 */
using UnityEngine;

using Netcode = Unity.Netcode;




using Evvavo;

using Evvavo.Public;

using Evvavo.UI;

using Evvavo.UI.Runtime;

using Evvavo.PlatformAdapter.Samples;

using Evvavo.Data.ServerData;

using Evvavo.Data;

using Evvavo.Types.Gift_43d3633957c34b5f83d4b8a50533aeab;

namespace Evvavo.Types.Gift_43d3633957c34b5f83d4b8a50533aeab
{
    public partial class GiftWrapper : Evvavo.Wrapper
    {
        public readonly Evvavo.Public.EvvavoObjectDescriptor EvvavoObjectDescriptor;
        public readonly Gift Gift_0;

        public GiftWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            // The descriptor must be on this same GameObject, since the Gift search below starts
            // from it.
            EvvavoObjectDescriptor = gameObject.GetComponent<Evvavo.Public.EvvavoObjectDescriptor>();
            // Search includes inactive children; the cast throws if the first EvvavoObject found
            // is not a Gift.
            Gift_0 = ((global::Evvavo.Types.Gift_43d3633957c34b5f83d4b8a50533aeab.Gift)EvvavoObjectDescriptor.GetComponentInChildren<Evvavo.Public.EvvavoObject>(true));
        }
    }
}
