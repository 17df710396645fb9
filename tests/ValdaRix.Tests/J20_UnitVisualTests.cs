/*
 * Drives a player's body visuals directly: ragdoll forces and their reset, body material swaps
 * with their Fresnel animator value, hiding of weapons under the other anchor, and necromance,
 * which pushes the ragdoll up only while the necromance state is set and settles after about a
 * second. A second test checks that the shadow sits on the ground below a given point and can
 * hide, and that the attack range shows its effect at the set size.
 */
using UnityEngine;
using ValdaRix.Battle;
using Xunit;

namespace ValdaRix.Tests
{
    public class J20_UnitVisualTests
    {
        [Fact]
        public void RagdollMaterialsWeaponVisibilityAndNecromance()
        {
            var skin = Battle.Start().Player.Body;
            var hip = skin.RagdollRigidbodys[0];

            // An upward force gives the first ragdoll body a positive vertical speed, and the
            // reset then zeroes it.
            skin.AddForceToRagdoll(Vector3.up * 300f);
            Assert.True(hip.velocity.y > 0);
            skin.ResetRagdoll();
            Assert.Equal(Vector3.zero, hip.velocity);

            var glow = new Material();
            skin.SetBodyMaterial(glow);
            Assert.Same(glow, skin.BodyRenderer.material);
            Assert.Equal(1f, skin.Anim.GetFloat("Fresnel"));
            skin.SetMaterialToAllRenderers(glow);
            skin.ResetAllMaterials();
            Assert.Same(skin.OriginMaterial_Body, skin.BodyRenderer.material);
            Assert.Equal(0f, skin.Anim.GetFloat("Fresnel"));

            var other = new GameObject("other");
            // Passing false keeps the local transform, so the child sits on the anchor, and hiding
            // weapons must turn this child off too.
            other.transform.SetParent(skin.T_WeaponAnchor_Other, false);
            skin.WeaponVisible = false;
            Assert.False(skin.WeaponVisible);
            Assert.False(other.activeSelf);

            NecromanceManager.HasNecromanceState = false;
            skin.Necromance();
            Assert.Equal(Vector3.zero, hip.velocity);
            NecromanceManager.HasNecromanceState = true;
            skin.Necromance();
            Assert.True(hip.velocity.y > 0);
            EngineHost.Run(1.1f);
            Assert.Equal(Vector3.zero, hip.velocity);
        }

        [Fact]
        public void ShadowAndAttackRangeFollowTheirSettings()
        {
            var player = Battle.Start().Player;
            var shadow = player.GetComponentInChildren<BattleUnitShadowManager>();
            Assert.True(shadow.transform.GetChild(0).gameObject.activeInHierarchy);
            shadow.ForceUpdateShadowPos(new Vector3(2, 5, 3));
            // The y of 5 is dropped, so the shadow keeps only the x and z of the point.
            Assert.Equal(new Vector3(2, 0, 3), shadow.transform.localPosition);
            shadow.HideShadow();
            Assert.False(shadow.transform.GetChild(0).gameObject.activeSelf);

            var range = player.GetComponentInChildren<BattleUnitAtkRangeManager>();
            range.Visible_FX = true;
            range.Size_FX = 3f;
            var anchor = range.transform.GetChild(0);
            Assert.True(anchor.gameObject.activeSelf);
            Assert.Equal(Vector3.one * 3f, anchor.localScale);
        }
    }
}
