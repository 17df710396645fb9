namespace Lanlezo.Statics
{
    /// <summary>
    /// Bullet table row. Rows are filled by name from JSON, so field names must match the table's
    /// column names.
    /// </summary>
    public class BulletInfo : Data
    {
        public string PrefabLoadHref;

        public float Speed;

        public float LifeTime;

        public float HitRadius;

        public float DamageRate;
    }
}
