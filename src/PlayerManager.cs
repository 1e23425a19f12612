using System;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager instance;

    public Player player;

    [Header("Soul info")]
    public int soulAmount;
    public Action onSoulAmountChanged;

    private void Awake() => instance = this;

    /// <summary>
    /// Pays the cost when there is enough soul; says false and pays nothing otherwise.
    /// </summary>
    public bool HaveEnoughSoul(int _cost)
    {
        if (soulAmount < _cost) return false;

        soulAmount -= _cost;
        onSoulAmountChanged?.Invoke();
        return true;
    }

    public void RollbackSoul(int _cost)
    {
        soulAmount += _cost;
        onSoulAmountChanged?.Invoke();
    }
}
