// Scene 1's pooled battle objects: the prefabs the pools load from Resources (blank art), one per bullet and
// effect row of the data, plus the mono buffers, damage fonts and HP bars the pools name.
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.UI;

public static partial class Host
{
    public static void BuildScene1_Skills()
    {
        foreach (var info in DataBase.GetValues<BulletInfo>(DataBase.TYPE_BY.ID))
            Prefab<Bullet>(info.PrefabLoadHref);
        foreach (var info in DataBase.GetValues<EffectInfo>(DataBase.TYPE_BY.ID))
            Prefab<Effect>(info.PrefabLoadHref);
        Prefab<FreezeMonoBuffer>(typeof(FreezeMonoBuffer).FullName);
        Prefab<BurnMonoBuffer>(typeof(BurnMonoBuffer).FullName);
        foreach (var path in new[] { "DmgFont_Player", "DmgFont", "DmgFont_Critical" })
            Prefab<BattleDmgFont>("Prefabs/UIs/" + path);
        foreach (var path in new[] { "PlayerHPBar", "EnemyHPBar", "AllyHPBar" })
            Prefab<BattleHpBar>("Prefabs/UIs/" + path);
    }

    static void Prefab<T>(string path) where T : Component
    {
        var prefab = SceneBuilder.NewObject(path);
        prefab.AddComponent<T>();
        Resources.Register(path, prefab);
    }
}
