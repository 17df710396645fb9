namespace Lanlezo.Statics
{
    public class EffectInfo : Data
    {
        public string PrefabLoadHref;
    }
}
