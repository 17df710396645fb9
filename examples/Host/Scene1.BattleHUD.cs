// Scene 1's battle HUD as its scene file lays it out: the top (stage progress, boss HP, total power, stage intro),
// the bottom (auto, swap, summon, upgrade buttons, the weapon-skill button, exp gauge, the elixir upgrade part with
// its summon buttons) and the toast prefab.
using System.Collections.Generic;
using Lanlezo.Statics;
using UnityEngine;
using UnityEngine.UI;
using ValdaRix.UI;

public static partial class Host
{
    public static BattleUIMain BuildScene1_BattleHUD()
    {
        var canvas = SceneBuilder.NewUI("BattleUI");
        var hud = SceneBuilder.Fill(canvas.AddComponent<BattleUIMain>(), 4);
        var bottom = hud.GetComponentInChildren<BattleUI_Bottom>(true);

        var skillBtn = SceneBuilder.Fill(BattleParts.Child<BattleUI_WeapSkillBtn>(bottom.WeapSkillContainer.gameObject, "SkillBtn"));
        Set(bottom.WeapSkillContainer, "_skillBtns", new List<BattleUI_WeapSkillBtn> { skillBtn });

        var summonBtns = new List<BTN_SummonSummon>();
        foreach (var key in new[] { SummonInfo.A_N_IceMage, SummonInfo.A_N_Nightmare })
        {
            var btn = SceneBuilder.Fill(BattleParts.Child<BTN_SummonSummon>(bottom.UpgradeUI.Anchor_Contents_Summon, key));
            Set(btn, "_summonKey", key);
            btn.gameObject.AddComponent<Button>().onClick.AddListener(btn.OnClick);
            summonBtns.Add(btn);
        }
        Set(bottom.UpgradeUI, "_BTN_Summons", summonBtns);

        hud.GetComponentInChildren<UIToast>(true).gameObject.SetActive(false);
        canvas.SetActive(true);
        return hud;
    }
}
