using UnityEngine;

/// <summary>
/// The chance of something happening.
/// </summary>
public class Dice : MonoBehaviour
{
    [SerializeField]
    private float chance = 0.5f;

    public virtual float HappeningChance => chance;
}
