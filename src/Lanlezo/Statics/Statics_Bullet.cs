using System;

namespace Lanlezo.Statics
{
    public static class Statics_Bullet
    {
        public static BulletInfo GetData(string id)
        {
            // Checks the key list first, so an unknown id returns null instead of reaching Get.
            return Array.IndexOf(DataBase.GetKeys<BulletInfo>(), id) < 0 ? null : DataBase.Get<BulletInfo>(id);
        }

        public static void ForEach_BulletInfoList(Action<BulletInfo> action)
        {
            Array.ForEach(DataBase.GetValues<BulletInfo>(DataBase.TYPE_BY.ID), action);
        }
    }
}
