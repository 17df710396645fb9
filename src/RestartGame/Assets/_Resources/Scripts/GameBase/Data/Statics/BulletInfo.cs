namespace Lanlezo.Statics
{
    public class BulletInfo : Data
    {
        public string PrefabLoadHref;
    }
}
