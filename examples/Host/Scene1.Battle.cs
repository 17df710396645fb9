// Scene 1's battle as its scene file lays it out: the GameManager (the start of scene 1), the BattleManager with its
// layers, player, enemy summoner, skill preview and fade, the main camera, and the unit (with shadow and attack range),
// weapon and bone prefabs the battle loads (blank art).
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.UI;

public static partial class Host
{
    /// <summary>The start of scene 1: it loads the static data, the save and the pools, so it comes first.</summary>
    public static void BuildScene1_GameManager()
    {
        var game = SceneBuilder.NewObject("GameManager");
        game.AddComponent<GameManager>();
        game.SetActive(true);
    }

    public static BattleManager BuildScene1_Battle(OutgameUIMain outgameUI, BattleUIMain battleUI)
    {
        // prefabs: active objects under an inactive holder, so only their copies run
        var prefabs = SceneBuilder.NewObject("Prefabs").transform;
        foreach (var info in DataBase.GetValues<UnitInfo>(DataBase.TYPE_BY.ID))
        {
            var unit = SceneBuilder.NewObject(info.key, prefabs);
            unit.SetActive(true);
            Unit u = info.key.StartsWith("A_") ? unit.AddComponent<Summon>() : unit.AddComponent<Enemy>();
            BattleParts.UnitParts(SceneBuilder.Fill(u));
            Resources.Register(info.PoolPath, unit);
        }
        foreach (var info in DataBase.GetValues<WeaponInfo>(DataBase.TYPE_BY.ID))
            if (info.ModelPath != null)
                Resources.Register(info.ModelPath, BattleParts.Child<BattleWeapon>(prefabs.gameObject, info.key).gameObject);
        var bone = SceneBuilder.Fill(BattleParts.Child<FX_DeadBone>(prefabs.gameObject, nameof(FX_DeadBone)));
        SceneBuilder.NewObject("Bone", bone.transform).SetActive(true);
        SceneBuilder.NewObject("Trail", bone.transform).SetActive(true);
        Resources.Register(nameof(FX_DeadBone), bone);

        var camera = SceneBuilder.NewObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.SetActive(true);

        var root = SceneBuilder.NewObject("Battle");
        var bm = root.AddComponent<BattleManager>();
        var player = SceneBuilder.Fill(BattleParts.Child<Player>(root, "Player"));
        BattleParts.UnitParts(player);
        Set(player, "_weaponSlots", new System.Collections.Generic.List<BattleWeapon> { SceneBuilder.Fill(BattleParts.Child<BattleWeapon>(player.gameObject, "Weapon_0")), SceneBuilder.Fill(BattleParts.Child<BattleWeapon>(player.gameObject, "Weapon_1")) });
        var preview = BattleParts.Child<BattleSkillPreview>(root, "SkillPreview");
        Set(preview, "_hostPlayer", player);
        Set(bm, "_player", player);
        Set(bm, "_outgameUiMain", outgameUI);
        Set(bm, "_battleUiMain", battleUI);
        Set(bm, "_skillPreviewManager", SceneBuilder.Fill(preview));
        SceneBuilder.Fill(bm);
        SceneBuilder.Fill(BattleParts.Child<FadeOutHandler>(root, "Fade"));
        root.SetActive(true);
        return bm;
    }

    private static class BattleParts
    {
        public static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = SceneBuilder.NewObject(name, parent.transform);
            go.SetActive(true);
            return go.AddComponent<T>();
        }

        // A unit's shadow and attack range, and its skin's bones and renderers, as its prefab holds them.
        public static void UnitParts(Unit unit)
        {
            SceneBuilder.Fill(Child<BattleUnitShadowManager>(unit.gameObject, "Shadow"));
            var range = Child<BattleUnitAtkRangeManager>(unit.gameObject, "AtkRange");
            Set(range, "_hostUnit", unit);
            Get<GameObject>(SceneBuilder.Fill(range), "_atkRangeFxAnchor").SetActive(range.Visible_FX);
            var skin = unit.Body;
            Set(skin, "_ragdollRigidbodys", new[] { skin.T_HipTransform.gameObject.AddComponent<Rigidbody>() });
            Set(skin, "_allRenderers", new[] { skin.BodyRenderer });
            Set(skin, "_originMaterial_Body", new Material { name = "Body" });
        }
    }
}
