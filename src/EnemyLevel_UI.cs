/*
 * Shows the parent enemy's level as text and rotates the label 180 degrees about Y each time the
 * enemy raises onFLipped.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Shown on the enemy UI:
/// 1、Enemy Level.
/// </summary>
public class EnemyLevel_UI : MonoBehaviour
{
    Enemy enemy;

    RectTransform rectTransform;

    [Header("Enemy Level presented")]
    public TextMeshProUGUI enemyLevelText;

    /// <summary>
    /// Depends on Awake having already found the Enemy, since Unity runs Awake before OnEnable.
    /// </summary>
    private void OnEnable()
    {
        enemy.onFLipped += FlipUI;
    }

    private void OnDisable()
    {
        enemy.onFLipped -= FlipUI;
    }

    private void Awake()
    {
        enemy = GetComponentInParent<Enemy>();
        rectTransform = GetComponent<RectTransform>();
        enemyLevelText = GetComponentInChildren<TextMeshProUGUI>();
    }

    private void Start()
    {
        enemyLevelText.text = enemy.enemyStats.level.ToString();
    }

    public void FlipUI()
    {
        rectTransform.Rotate(0, 180, 0);
    }
}
