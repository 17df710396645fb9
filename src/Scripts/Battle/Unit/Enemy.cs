namespace ValdaRix.Battle
{
    public class Enemy : ValdaRix.Battle.Unit
    {
    }
}
