/*
 * Fills the detail panel for one enemy collection entry. Both setup methods copy the entry's
 * portrait and type name and colour the type and name labels by enemy type. The locked version
 * blacks out the portrait, replaces the name and every stat with lockedRank, and shows
 * lockedDescription instead of the description. The unlocked version shows the real text, shrinks
 * long names and scrolls to the top. Each stat goes through UpdateStatsRank, which picks a colour
 * from the rank's first letter.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCollectionWindow_UI : MonoBehaviour
{
    [SerializeField] ScrollRect scrollRect;

    [SerializeField] Color lockedColor;
    /// <summary>
    /// With the default value, whose first letter matches no rank, locked stats are drawn in
    /// lockedColor.
    /// </summary>
    [SerializeField] string lockedRank = "???";
    [TextArea]
    [SerializeField] string lockedDescription;

    [SerializeField] Color minonTypeColor;
    [SerializeField] Color eliteTypeColor;
    [SerializeField] Color bossTypeColor;
    [SerializeField] Color minonNameColor;
    [SerializeField] Color eliteNameColor;
    [SerializeField] Color bossNameColor;

    [SerializeField] Image enemyHeader;
    [SerializeField] TextMeshProUGUI enemyType;
    [SerializeField] TextMeshProUGUI enemyName;//new size = 40

    [SerializeField] TextMeshProUGUI enemyDamge;
    [SerializeField] TextMeshProUGUI enemyMaxHealth;
    [SerializeField] TextMeshProUGUI enemyDefense;
    [SerializeField] TextMeshProUGUI enemyMagicResistance;
    [SerializeField] TextMeshProUGUI enemyCriticalChance;
    [SerializeField] TextMeshProUGUI enemyCriticalPower;
    [SerializeField] TextMeshProUGUI enemyElementalMastery;

    [SerializeField] TextMeshProUGUI enemyDescription;

    public void SetupLockedMessage(EnemyCollection enemyCollection)
    {
        enemyHeader.sprite = enemyCollection.enemyHeader.sprite;
        // Colour components run from 0 to 1, so this draws the portrait as an opaque black
        // silhouette.
        enemyHeader.color = new Color(0, 0, 0, 255);
        // The type label shows the enum member's name, for example Boss.
        enemyType.text = System.Enum.GetName(typeof(EnemyType), enemyCollection.enemyType);
        UpdateEnemyTypeColor(enemyCollection);

        enemyName.text = lockedRank;

        UpdateStatsRank(enemyDamge, lockedRank);
        UpdateStatsRank(enemyMaxHealth, lockedRank);
        UpdateStatsRank(enemyDefense, lockedRank);
        UpdateStatsRank(enemyMagicResistance, lockedRank);
        UpdateStatsRank(enemyCriticalChance, lockedRank);
        UpdateStatsRank(enemyCriticalPower, lockedRank);
        UpdateStatsRank(enemyElementalMastery, lockedRank);

        enemyDescription.text = lockedDescription;
    }

    public void SetupUnlockedMessage(EnemyCollection enemyCollection)
    {
        enemyHeader.sprite = enemyCollection.enemyHeader.sprite;
        enemyHeader.color = Color.white;
        enemyType.text = System.Enum.GetName(typeof(EnemyType), enemyCollection.enemyType);
        UpdateEnemyTypeColor(enemyCollection);

        // Names longer than 30 characters drop to font size 30: a 31-character name gets size 30,
        // while a 30-character name keeps size 40.
        if (enemyCollection.enemyName.Length > 30)
            enemyName.fontSize = 30;
        else
            enemyName.fontSize = 40;
        enemyName.text = enemyCollection.enemyName;

        UpdateStatsRank(enemyDamge, enemyCollection.enemyDamge);
        UpdateStatsRank(enemyMaxHealth, enemyCollection.enemyMaxHealth);
        UpdateStatsRank(enemyDefense, enemyCollection.enemyDefense);
        UpdateStatsRank(enemyMagicResistance, enemyCollection.enemyMagicResistance);
        UpdateStatsRank(enemyCriticalChance, enemyCollection.enemyCriticalChance);
        UpdateStatsRank(enemyCriticalPower, enemyCollection.enemyCriticalPower);
        UpdateStatsRank(enemyElementalMastery, enemyCollection.enemyElementalMastery);

        enemyDescription.text = enemyCollection.enemyDescription;

        scrollRect.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// Only the first letter is checked, in the order D, C, B, A, S; any other first letter, and an
    /// empty string, falls through to lockedColor.
    /// </summary>
    private void UpdateStatsRank(TextMeshProUGUI textMesh, string rank)
    {
        textMesh.text = rank;

        if (rank.StartsWith('D'))
            textMesh.color = Color.gray;
        else if (rank.StartsWith('C'))
            textMesh.color = Color.green;
        else if (rank.StartsWith('B'))
            textMesh.color = new Color(0, 255, 254, 1);//blue
        else if (rank.StartsWith('A'))
            textMesh.color = Color.yellow;
        else if (rank.StartsWith('S'))
            textMesh.color = Color.red;
        else
            textMesh.color = lockedColor;
    }

    /// <summary>
    /// An enemy type other than these three leaves both label colours as they were set for the
    /// previous entry.
    /// </summary>
    private void UpdateEnemyTypeColor(EnemyCollection enemyCollection)
    {
        if (enemyCollection.enemyType == EnemyType.Minion)
        {
            enemyType.color = minonTypeColor;
            enemyName.color = minonNameColor;
        }
        else if (enemyCollection.enemyType == EnemyType.Elite)
        {
            enemyType.color = eliteTypeColor;
            enemyName.color = eliteNameColor;
        }
        else if (enemyCollection.enemyType == EnemyType.Boss)
        {
            enemyType.color = bossTypeColor;
            enemyName.color = bossNameColor;
        }
    }
}
