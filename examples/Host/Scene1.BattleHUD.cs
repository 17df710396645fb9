// Scene 1's battle HUD as its scene file lays it out: the top (stage progress, boss HP, total power, stage intro),
// the bottom (auto, swap, summon, upgrade buttons, two weapon-skill buttons, exp gauge, the elixir upgrade part with
// its summon buttons) and the toast prefab.
using System.Collections.Generic;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.UI;

public static partial class Host
{
    public static BattleUIMain BuildScene1_BattleHUD()
    {
        var canvas = SceneBuilder.NewUI("BattleUI");
        var hud = SceneBuilder.Fill(canvas.AddComponent<BattleUIMain>(), 4);
        var bottom = OutgameParts.Get<BattleUI_Bottom>(hud, "_bottom");

        var skillBtns = OutgameParts.Get<List<BattleUI_WeapSkillBtn>>(bottom.WeapSkillContainer, "_skillBtns");
        for (int i = 0; i < 2; i++)
        {
            var btn = SceneBuilder.Fill(OutgameParts.Child(bottom.WeapSkillContainer.transform, "SkillBtn_" + i).AddComponent<BattleUI_WeapSkillBtn>());
            OutgameParts.Set(btn, "_skillIndex", i);
            skillBtns.Add(btn);
        }

        var summonBtns = OutgameParts.Get<List<BTN_SummonSummon>>(bottom.UpgradeUI, "_BTN_Summons");
        foreach (var key in new[] { SummonInfo.A_N_IceMage, SummonInfo.A_N_Nightmare })
        {
            var btn = SceneBuilder.Fill(OutgameParts.Child(bottom.UpgradeUI.Anchor_Contents_Summon.transform, key).AddComponent<BTN_SummonSummon>());
            OutgameParts.Set(btn, "_summonKey", key);
            btn.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(btn.OnClick);
            summonBtns.Add(btn);
        }

        OutgameParts.Get<UIToast>(hud, "_prefab_Toast").gameObject.SetActive(false);
        canvas.SetActive(true);
        return hud;
    }
}
