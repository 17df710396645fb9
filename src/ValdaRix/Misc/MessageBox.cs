using UnityEngine;
using ValdaRix.Battle;

namespace ValdaRix.Misc
{
    // 안내 메시지: 전투 화면의 토스트 팝업으로 띄운다
    public class MessageBox
    {
        /// <summary>
        /// One shared instance; Add shows each message as a battle toast.
        /// </summary>
        private static readonly MessageBox _instance = new MessageBox();

        public static MessageBox GetInstance() => _instance;

        public void Add(string message) => BattleManager.Shared.CreateToastPopup(message, null);
    }
}
