/*
 * The flight half of a dropped bone. It homes in on the player, pays experience through
 * TutorialManager, then deactivates itself back into the pool.
 */
using System.Collections;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public partial class FX_DeadBone
    {
        //플레이어에게 날아가 경험치를 준다
        private IEnumerator CO_EatToPlayer()
        {
            // Removes any attached IGT_Manager, so its per-frame callback and StopAction no longer
            // run during the flight.
            var igt = GetComponent<STATIC.IGT_Manager>();
            if (igt)
                Destroy(igt);

            var player = BattleManager.Shared.Player;
            // MoveTowards never overshoots, so at 20 units per second the loop ends once the bone
            // is within 0.1 of the player's current position, which is re-read each frame.
            while (Vector3.Distance(transform.position, player.FollowPosition) > 0.1f)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.FollowPosition, 20f * Time.deltaTime);
                yield return null;
            }

            Eat();
        }

        //경험치를 주고 사라진다
        public void Eat()
        {
            TutorialManager.AddExp(_rewardEXP);
            // Deactivating the object is what returns it to its pool.
            gameObject.Release();
        }

        private IEnumerator CO_WaitAndEatToPlayer()
        {
            yield return new WaitForSeconds(0.5f);
            StartEatToPlayer();
        }
    }
}
