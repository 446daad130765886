using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Holds the player data and keeps it in one JSON file in the persistent data folder.
/// </summary>
public class PlayerDataObject : ScriptableObject
{
    private const string FileName = "PlayerData.json";

    public PlayerData Data { get; private set; } = new PlayerData();

    private static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

    /// <summary>
    /// False when nothing is saved yet.
    /// </summary>
    public bool Load()
    {
        if (!File.Exists(FilePath))
        {
            return false;
        }

        Data = JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(FilePath));
        return true;
    }

    public void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
    }
}
