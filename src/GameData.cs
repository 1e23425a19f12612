using System;
using System.Collections.Generic;

[Serializable]
public class GameData
{
    public string saveFileName;
    public bool isNewGame;
    public string sceneName;
    public string lastPlayedTime;

    public Dictionary<string, bool> skillTree = new Dictionary<string, bool>();
    public Dictionary<string, bool> enemyCollections = new Dictionary<string, bool>();
}
