/*
 * One entry in the enemy collection. It holds the display text for one enemy and, when pressed,
 * passes itself to the shared collection window. The window shows the full details or the locked
 * details depending on isUnlocked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EnemyCollection : MonoBehaviour, IPointerDownHandler
{
    public bool isUnlocked = false;

    public Image enemyHeader;

    public EnemyType enemyType;
    public string enemyName;

    /// <summary>
    /// Stats are rank strings, and the window colours each one by its first letter.
    /// </summary>
    public string enemyDamge;
    public string enemyMaxHealth;
    public string enemyDefense;
    public string enemyMagicResistance;
    public string enemyCriticalChance;
    public string enemyCriticalPower;
    public string enemyElementalMastery;

    [TextArea]
    public string enemyDescription;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (isUnlocked)
        {
            UI.instance.enemyCollectionWindow_UI.SetupUnlockedMessage(this);
        }
        else
        {
            UI.instance.enemyCollectionWindow_UI.SetupLockedMessage(this);
        }
    }
}
