/*
 * A weighted, detachable stickman part. Weight exposes detachableWeight through GD.IWeighted, and
 * Detach fires the Inspector-wired onDetach event, which can also be triggered from the context
 * menu.
 */
using UnityEngine;
using UnityEngine.Events;

public class StickmanDetachable : MonoBehaviour, GD.IWeighted
{
    [SerializeField]
    protected float detachableWeight = 1f;

    [Space]
    [SerializeField]
    private UnityEvent onDetach = new UnityEvent();

    /***************************************/

    public virtual float Weight => detachableWeight;

    [ContextMenu("Detach")]
    public void Detach()
    {
        onDetach.Invoke();
    }
}
