/*
 * Adds a serialized animation sprite, an animation speed setter and the revive coroutine, which
 * waits one second before resetting the ragdoll.
 */
using System.Collections;
using UnityEngine;

namespace ValdaRix.Battle
{
    public partial class CharacterSkin
    {
        [SerializeField] private Sprite _spriteAnim;
        public Sprite SpriteAnim => _spriteAnim;

        public void SetAnimTimeScale(float timeScale) => Anim.speed = timeScale;

        //되살아나기 : 튕겨 오른 뒤 랙돌을 되돌린다
        private IEnumerator CO_Necrom()
        {
            yield return new WaitForSeconds(1.0f);
            ResetRagdoll();
        }
    }
}
