using System;

namespace Lanlezo.Statics
{
    public class EffectInfo : Data
    {
        public string PrefabLoadHref;

        public float Duration;

        public static EffectInfo GetData(string id)
        {
            // Looks up directly, with no key check first, unlike Statics_Bullet.GetData.
            return DataBase.Get<EffectInfo>(id);
        }

        public static void ForEach_EffectInfoList(Action<EffectInfo> action)
        {
            Array.ForEach(DataBase.GetValues<EffectInfo>(DataBase.TYPE_BY.ID), action);
        }
    }
}
