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
    /// <summary>
    /// Carries no state or behaviour of its own; it exists so the wrapper can find this object as a
    /// EvvavoObject and cast it to Gift.
    /// </summary>
    public class Gift : EvvavoObject
    {
        public Gift()
        {
        }
    }
}
