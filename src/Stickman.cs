using UnityEngine;

public class Stickman : MonoBehaviour
{
    public bool DiedFlag { get; private set; }

    public void Die()
    {
        DiedFlag = true;
    }
}
