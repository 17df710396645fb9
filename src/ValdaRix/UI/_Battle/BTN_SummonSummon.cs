/*
 * A summon selection button. Init looks up this summon's gold cost by its key and shows it. The
 * checked flag decides whether the frame image is visible. A click can only select the button, so
 * another caller must call Deselect to clear it.
 */
using Lanlezo.Statics;
using ValdaRix.Misc;

using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix
{
    namespace UI
    {
        public class BTN_SummonSummon : MonoBehaviour
        {
            [SerializeField]
            private string _summonKey;

            [SerializeField]
            private int _index;

            [SerializeField]
            private int _cost;

            [SerializeField]
            private TextMeshProUGUI _TMP_Cost;

            [SerializeField]
            private Image _IMG_Frame;

            [SerializeField]
            private bool _isChecked;

            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;

                    // The frame is the only visual sign of selection, so it is shown exactly while
                    // the flag is true.
                    _IMG_Frame.enabled = _isChecked;
                }
            }

            public void Init()
            {
                SummonInfo tableData = DataEntity.SummonTable.GetDataByKey(_summonKey);

                // The cost comes from the table, so any value set in the inspector is replaced
                // once Init runs.
                _cost = tableData.GoldCost;

                _TMP_Cost.text = _cost.ToString();
            }

            public void OnClick()
            {
                // Clicking a button that is already checked only logs a warning and does not
                // toggle it off.
                if(IsChecked == false)
                {
                    Select();
                }
                else
                {
                    Debug.LogWarning("이미 선택중");
                }
            }

            public void Select()
            {
                IsChecked = true;
            }

            public void Deselect()
            {
                IsChecked = false;
            }
        }
    }
}
