/*
 * Detaches parts of a stickman as the shared health ratio falls through a list of thresholds. Each
 * part is picked with GD.Weighter from those still attached. Update checks one threshold per
 * frame, and the component disables itself once the stickman has died or the last threshold has
 * fired.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickmanDetachController : MonoBehaviour
{
    [SerializeField]
    private Stickman stickman;

    [Space]
    [SerializeField]
    private List<StickmanDetachable> detachables;

    [Space]
    [SerializeField]
    private List<float> healthRatioThresholds;

    private float currentHealthRatioThreshold;
    private int currentHealthRatioId;

    private bool done;
    private StickmanManager stickmanMan;

    /**************************************************/

    public void Awake()
    {
        stickmanMan = Entry.Instance.stickmanMan;

        currentHealthRatioId = 0;
        // Index 0 is read directly, so the threshold list must not be empty.
        currentHealthRatioThreshold = healthRatioThresholds[0];
    }

    public void Update()
    {
        if (stickman.DiedFlag)
        {
            enabled = false;
            return;
        }

        if (done)
        {
            enabled = false;
            return;
        }

        // With thresholds [0.75, 0.5, 0.25], health of 60 out of 100 gives 0.6 < 0.75, so one part
        // drops and the threshold moves to 0.5. At most one threshold fires per frame.
        if (stickmanMan.CurrentHealth / stickmanMan.CurrentMaxHealth < currentHealthRatioThreshold)
        {
            DetachRandomPart();

            if (currentHealthRatioId == healthRatioThresholds.Count - 1)
            {
                done = true;
                return;
            }

            currentHealthRatioId++;
            currentHealthRatioThreshold = healthRatioThresholds[currentHealthRatioId];
        }
    }

    private void DetachRandomPart()
    {
        // Picked parts are removed from the list, so each one detaches at most once. Once none are
        // left, thresholds still advance but nothing drops.
        if (detachables.Count <= 0)
        {
            return;
        }

        var detachable = GD.Weighter.PickOne(detachables);
        detachables.Remove(detachable);

        detachable.Detach();
    }
}
