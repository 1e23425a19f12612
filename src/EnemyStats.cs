public class EnemyStats : EntityStats
{
    public int level = 1;
}
