// Stand-in for the Unity engine: UIBehaviour, the base of the UI and event-system components.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// OnEnable and OnDisable are the engine messages the UI components hook (group and font
    /// registration); subclasses call them through base. IsActive is "enabled and active in the
    /// hierarchy"; IsDestroyed follows the destroyed-equals-null rule.
    /// </summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }
    }
}
