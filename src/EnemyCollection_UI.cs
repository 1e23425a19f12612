/*
 * Persists which enemy collection entries are unlocked, keyed by each entry's enemyName in the
 * game data. Loading first blackens every portrait, then unlocks the entries marked true in the
 * data. It then unlocks the extra list assigned to the active scene, so entering a scene reveals
 * its enemies. Saving writes every entry's unlocked flag back and adds any keys that are missing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyCollection_UI : MonoBehaviour, ISaveManager
{
    [SerializeField] List<EnemyCollection> enemyCollections = new List<EnemyCollection>();

    [SerializeField] List<EnemyCollection> whisperingMeadowsSceneUnlockedEnemyCollections = new List<EnemyCollection>();
    [SerializeField] List<EnemyCollection> ancientBattlefieldSceneUnlockedEnemyCollections = new List<EnemyCollection>();
    [SerializeField] List<EnemyCollection> castleMysterySceneUnlockedEnemyCollections = new List<EnemyCollection>();
    [SerializeField] List<EnemyCollection> placeOfCultivationSceneUnlockedEnemyCollections = new List<EnemyCollection>();
    [SerializeField] List<EnemyCollection> theEndSceneUnlockedEnemyCollections = new List<EnemyCollection>();

    /// <summary>
    /// Scene names must match exactly; a scene not listed here unlocks nothing extra.
    /// </summary>
    private void ChooseEnemyCollectionsByScene()
    {
        string sceneName = SceneManager.GetActiveScene().name;

        if (sceneName == "Whispering Meadows")
            UnlockEnemyCollections(whisperingMeadowsSceneUnlockedEnemyCollections);
        else if (sceneName == "Ancient Battlefield")
            UnlockEnemyCollections(ancientBattlefieldSceneUnlockedEnemyCollections);
        else if (sceneName == "Castle Mystery")
            UnlockEnemyCollections(castleMysterySceneUnlockedEnemyCollections);
        else if (sceneName == "Place of Cultivation")
            UnlockEnemyCollections(placeOfCultivationSceneUnlockedEnemyCollections);
        else if (sceneName == "The End")
            UnlockEnemyCollections(theEndSceneUnlockedEnemyCollections);
    }

    private void UnlockEnemyCollections(List<EnemyCollection> enemyCollections)
    {
        foreach (EnemyCollection enemyCollection in enemyCollections)
        {
            enemyCollection.isUnlocked = true;
            enemyCollection.enemyHeader.color = Color.white;
        }
    }

    public void LoadData(GameData _data)
    {
        foreach (EnemyCollection enemyCollection in enemyCollections)
        {
            // Reset to black first so that entries not unlocked in the data show as silhouettes.
            enemyCollection.enemyHeader.color = new Color(0, 0, 0, 255);

            // An entry that is absent from the data or stored as false stays locked here.
            if (_data.enemyCollections.ContainsKey(enemyCollection.enemyName) && _data.enemyCollections[enemyCollection.enemyName] == true)
            {
                enemyCollection.isUnlocked = true;
                enemyCollection.enemyHeader.color = Color.white;
            }
        }

        // Runs after the saved flags are applied, so scene unlocks add to them rather than being
        // replaced by them.
        ChooseEnemyCollectionsByScene();
    }

    public void SaveData(ref GameData _data)
    {
        foreach (EnemyCollection enemyCollection in enemyCollections)
        {
            // Entries that share a name share one key, so the last such entry in the list decides
            // the saved value.
            if (_data.enemyCollections.ContainsKey(enemyCollection.enemyName))
                _data.enemyCollections[enemyCollection.enemyName] = enemyCollection.isUnlocked;
            else
                _data.enemyCollections.Add(enemyCollection.enemyName, enemyCollection.isUnlocked);
        }
    }
}
