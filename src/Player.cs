/*
 * Finds the player's stats on the same object at Awake, and plays the throw sound after a
 * 0.1-second real-time delay that the time scale doesn't slow.
 */
using System.Collections;
using UnityEngine;

public class Player : MonoBehaviour
{
    public bool isKilling;
    public PlayerStats playerStats { get; private set; }

    [SerializeField] private AudioSource throwSound;

    private void Awake() => playerStats = GetComponent<PlayerStats>();

    public IEnumerator Wait2PlayThrowSound()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        throwSound.Play();
    }
}
