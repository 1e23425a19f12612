using System;
using UnityEngine;

public enum EnemyType
{
    Minion,
    Elite,
    Boss
}

public class Enemy : MonoBehaviour
{
    public EnemyStats enemyStats { get; private set; }

    public Action onFLipped;

    private void Awake() => enemyStats = GetComponent<EnemyStats>();

    public void Flip()
    {
        transform.Rotate(0, 180, 0);
        onFLipped?.Invoke();
    }
}
