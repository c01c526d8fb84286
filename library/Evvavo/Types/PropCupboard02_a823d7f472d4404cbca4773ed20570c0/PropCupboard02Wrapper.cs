/*
 * Wraps a Unity game object and caches its descriptor component plus the first descriptor-owned
 * object component found at construction.
 */
namespace Evvavo.Types.PropCupboard02_a823d7f472d4404cbca4773ed20570c0
{
    public class PropCupboard02Wrapper : Evvavo.Wrapper
    {
        public readonly Evvavo.Public.EvvavoObjectDescriptor EvvavoObjectDescriptor;
        public readonly Evvavo.Public.EvvavoObject EvvavoObject_0;

        public PropCupboard02Wrapper(UnityEngine.GameObject gameObject) : base(gameObject) {
            EvvavoObjectDescriptor = gameObject.GetComponent<Evvavo.Public.EvvavoObjectDescriptor>();
            // Passing true also searches inactive children, and the search includes the
            // descriptor's own game object; null results if none match.
            EvvavoObject_0 = EvvavoObjectDescriptor.GetComponentInChildren<Evvavo.Public.EvvavoObject>(true);
        }
    }
}
