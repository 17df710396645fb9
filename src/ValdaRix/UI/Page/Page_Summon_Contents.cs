/*
 * Mirrors the user's owned and equipped summons into two rows of cards and runs a random draw
 * priced in gold. It also runs an equip flow: a detail popup passes a candidate to
 * StartEquippingMode, the arrow marks the candidate's slot, and a tapped slot card calls
 * EquipSummonAt. Init picks the starting candidate and draws both rows, and every data change is
 * followed by UpdateEquipList and UpdateOwnList.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Lanlezo.Core;
using ValdaRix.Common;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using SummonOwnInfo = ValdaRix.Common.UserData.SummonOwnInfo;

namespace ValdaRix.UI
{
    public class Page_Summon_Contents : Page_Summon_Contents_Base
    {
        public void Init()
        {
            // The loop keeps overwriting, so the starting candidate is the last equipped summon in
            // OwnList order. If none is equipped, the previous candidate stays.
            foreach (SummonOwnInfo summonInfo in UserData.Summon.OwnList)
            {
                if (UserData.CheckSummonEquipped(summonInfo.Id))
                {
                    this._curSelectedEquipCandidate = summonInfo;
                }
            }
            this.UpdateEquipList();
            this.UpdateOwnList();
            UpdateCostAvailable(UserData.Currency.Gold);
        }

        public void Pop()
        {
            base.Pop();
        }

        public void Close()
        {
        }

        private void OnEnable()
        {
            // A handler is attached only where none exists, so a handler already set elsewhere is
            // kept.
            for (int i = 0; i < this._equipSummonItemCards.Count; i++)
            {
                if (this._equipSummonItemCards[i].OnButton == null)
                {
                    this._equipSummonItemCards[i].OnButton = this.OnButtonEvent;
                }
            }
            for (int j = 0; j < this._ownSummonItemCards.Count; j++)
            {
                if (this._ownSummonItemCards[j].OnButton == null)
                {
                    this._ownSummonItemCards[j].OnButton = this.OnButtonEvent;
                }
            }
        }

        /// <summary>
        /// Clearing every handler on disable stops a hidden page from reacting to card clicks.
        /// </summary>
        private void OnDisable()
        {
            for (int i = 0; i < this._equipSummonItemCards.Count; i++)
            {
                this._equipSummonItemCards[i].OnButton = null;
            }
            for (int j = 0; j < this._ownSummonItemCards.Count; j++)
            {
                this._ownSummonItemCards[j].OnButton = null;
            }
        }

        public void UpdateCostAvailable(BigInteger curGold)
        {
            // GachaCost is 100. With 150 gold the price shows white; with 99 it shows red and the
            // red dot is hidden.
            if (curGold >= GachaCost)
            {
                this.TMP_CostAmount_Cheat.text = GachaCost.ToString();

                this.TMP_CostAmount_Cheat.color = UtilHandler.HTMLToColor("ffffff");
                return;
            }
            this.TMP_CostAmount_Cheat.text = GachaCost.ToString();
            this.TMP_CostAmount_Cheat.color = UtilHandler.HTMLToColor("ff0000");
            this.IMG_RedDot.gameObject.SetActive(false);
        }

        public void Cheat_GetRandomSummon()
        {
            string summonId = LocalDataManager.GetGachaResult_Summon().key;
            // Gold is spent and one copy of the drawn summon is added before both rows are
            // redrawn, so the new card appears at once.
            UserData.AddGold(-GachaCost);
            UserData.AddSummonCard(summonId, 1);
            this.UpdateEquipList();
            this.UpdateOwnList();
            Analytics.Event_UseCoin("Gold", GachaCost, E_ItemType.Summon.ToString(), summonId);
        }

        

        public void UpdateEquipList()
        {
            // Every slot is first reset to empty with its arrow hidden, so slots no longer in
            // EquipList don't keep old cards.
            for (int i = 0; i < this._equipSummonItemCards.Count; i++)
            {
                this._equipSummonItemCards[i].SetEmptyInfo(E_ItemType.Summon);
                this._equipSummonItemCards[i].VisibleFocusingArrow = false;
            }
            for (int j = 0; j < UserData.Summon.EquipList.Count; j++)
            {
                // Slot j shows EquipList[j]. An entry with no owned info, or a slot past the
                // number of cards, is skipped.
                SummonOwnInfo equipped = UserData.Summon.OwnList.Find(x => x.Id == UserData.Summon.EquipList[j]);
                if (equipped != null && j < this._equipSummonItemCards.Count)
                {
                    this._equipSummonItemCards[j].SetInfo(E_ItemType.Summon, equipped.Id, equipped.Count);
                    // The comparison is by reference, so the arrow shows only where the slot's
                    // OwnList entry is the same object as the candidate.
                    this._equipSummonItemCards[j].VisibleFocusingArrow = (equipped == this._curSelectedEquipCandidate);
                }
            }
        }

        public void UpdateOwnList()
        {
            List<SummonOwnInfo> ownSummonInfos = new List<SummonOwnInfo>(UserData.Summon.OwnList);
            // List.Sort is not stable, so ties fall back to the position in OwnList to keep a
            // fixed order.
            ownSummonInfos.Sort(delegate (SummonOwnInfo x, SummonOwnInfo y)
            {
                if (x.Level == y.Level)
                {
                    return UserData.Summon.OwnList.IndexOf(x) - UserData.Summon.OwnList.IndexOf(y);
                }
                return y.Level - x.Level;
            });
            // Final order puts unequipped summons first, then higher level, then OwnList order.
            // For example, A (level 2, equipped), B (level 5) and C (level 2) become B, C, A.
            ownSummonInfos.Sort(delegate (SummonOwnInfo x, SummonOwnInfo y)
            {
                if (UserData.CheckSummonEquipped(x.Id) == UserData.CheckSummonEquipped(y.Id))
                {
                    return x.Level == y.Level ? UserData.Summon.OwnList.IndexOf(x) - UserData.Summon.OwnList.IndexOf(y) : y.Level - x.Level;
                }
                if (!UserData.CheckSummonEquipped(x.Id))
                {
                    return -1;
                }
                return 1;
            });
            for (int i = 0; i < ownSummonInfos.Count; i++)
            {
                if (i < this._ownSummonItemCards.Count)
                {
                    this._ownSummonItemCards[i].SetInfo(E_ItemType.Summon, ownSummonInfos[i].Id, ownSummonInfos[i].Count);
                }
            }
            // Sibling indexes follow the card list, so the on-screen order matches the order in
            // which cards were filled.
            for (int j = 0; j < this._ownSummonItemCards.Count; j++)
            {
                this._ownSummonItemCards[j].transform.SetSiblingIndex(j);
            }
        }

        public void StartEquippingMode(SummonOwnInfo summonOwnInfo)
        {
            
            // Only the equipped row is redrawn, and the arrow appears only if the candidate
            // already sits in a slot.
            this._curSelectedEquipCandidate = summonOwnInfo;
            this.UpdateEquipList();
        }

        public void ExitEquippingMode()
        {
            Analytics.LogFirebase("MENU_FUNCTION_SUMMON_SELECT_CANCEL");
            this.Pop();
        }

        public void EquipSummonAt(int index)
        {
            if (this._curSelectedEquipCandidate == null)
            {
                return;
            }
            // The candidate is looked up again by id; if it is no longer owned, nothing is
            // equipped.
            SummonOwnInfo summonOwnInfo = UserData.GetSummonOwnInfo(_curSelectedEquipCandidate.Id);
            if (summonOwnInfo == null)
            {
                return;
            }
            UserData.UnEquipSummon(summonOwnInfo.Id);
            UserData.EquipSummonAt(index, summonOwnInfo.Id);
            // The candidate becomes the looked-up entry, so the reference test in UpdateEquipList
            // can place the arrow on the new slot.
            this._curSelectedEquipCandidate = summonOwnInfo;
            this.UpdateEquipList();
            this.UpdateOwnList();

            Analytics.LogFirebase("MENU_FUNCTION_SUMMON_SELECT_" + summonOwnInfo.Id);
        }

        public override void OnButtonEvent(Button button)
        {
            if (button == this.BTN_Cheat_Gacha)
            {
                this.Cheat_GetRandomSummon();
                return;
            }
            if (button == this.BTN_LevelUpAtOnce)
            {
                UserData.LevelUpAllAvailableSummon();
                this.UpdateEquipList();
                this.UpdateOwnList();
            }
        }

        [SerializeField]
        private List<ItemCard_Equipped> _equipSummonItemCards;
        
        [SerializeField]
        private Transform _ownSummonItemCardsContaner;
        
        [SerializeField]
        private List<ItemCard> _ownSummonItemCards;
        
        /// <summary>
        /// Summon waiting to be placed by EquipSummonAt; it also decides which slot shows the
        /// arrow.
        /// </summary>
        private SummonOwnInfo _curSelectedEquipCandidate;
        
        private const int GachaCost = 100;
    }
}
