/*
 * Finds the player's drop system at Awake. Adds an invincible flag that the coroutine keeps on for
 * invincibleDuration seconds of scaled time, so a pause stretches it.
 */
using System.Collections;
using UnityEngine;

public class PlayerStats : EntityStats
{
    public PlayerDropSystem playerDropSystem;

    [Header("Invincible info")]
    public bool isInvincible;
    [SerializeField] private float invincibleDuration = 1f;

    private void Awake() => playerDropSystem = GetComponent<PlayerDropSystem>();

    public IEnumerator SetIntoInvincibleState()
    {
        isInvincible = true;

        yield return new WaitForSeconds(invincibleDuration);

        isInvincible = false;
    }
}
