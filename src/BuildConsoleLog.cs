/*
 * Logs the Inspector-set build mark to the console once, at Start.
 */
using UnityEngine;

public class BuildConsoleLog : MonoBehaviour
{
    [SerializeField]
    private string buildMark = "";

    public void Start()
    {
        Debug.LogFormat("Build mark: {0}", buildMark);
    }
}
