using UnityEngine;

public class InitTenjin : MonoBehaviour
{
    [SerializeField]
    private string apiKey;

    public static BaseTenjin TenjinInstance { get; private set; }

    public void Awake()
    {
        TenjinInstance = Tenjin.getInstance(apiKey);
        TenjinInstance.Connect();
    }
}
