/*
 * Popup shell for a summon's details. It shows itself, then hands the summon's owned info and
 * itself to the contents, which use the shell to close. OpenSummon looks up the info by id first.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using ValdaRix.Common;
using ValdaRix.UI;
using SummonOwnInfo = ValdaRix.Common.UserData.SummonOwnInfo;

namespace ValdaRix.UI
{
    public class SummonDetailPopup : BasePopup
    {
        public SummonDetailPopup_Contents Contents
        {
            get
            {
                return this._contents;
            }
        }

        public void Pop(SummonOwnInfo summonOwnInfo)
        {
            base.Pop();
            this._contents.Pop(summonOwnInfo, this);
        }

        public void OpenSummon(string id)
        {
            Pop(UserData.GetSummonOwnInfo(id));
        }

        public override void Close()
        {
            base.Close();
        }

        [SerializeField]
        private SummonDetailPopup_Contents _contents;
    }
}
