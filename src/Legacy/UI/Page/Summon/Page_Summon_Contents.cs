using System;
using System.Collections.Generic;
using System.Numerics;
using ValdaRix.Common;
using ValdaRix.Common.Tables;
using Event_SuperOdd;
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
            foreach (SummonOwnInfo summonInfo in this.userData.OwnSummonInfos)
            {
                summonInfo.NeedCount = (int)global::Singleton<TableMetaInfo>.Inst.GetSummonInfo(summonInfo.SummonInfo.type).reinforceCostList.dictionary[summonInfo.SummonInfo.level].count;
                if (summonInfo.IsLocked)
                {
                    this._curSelectedEquipCandidate = summonInfo;
                }
            }
            this.UpdateEquipList();
            this.UpdateOwnList();
            UpdateCostAvailable(userData.Currency.GetBigInteger(ECurrency.Gold));
        }

        public void Pop()
        {
            base.Pop();
            this.MainController.ShowBottomUI(true);
        }

        public void Close()
        {
            if (Debug.isDebugBuild && global::Singleton<SceneController>.Inst.sceneType == E_SCENENAME.MainLobby)
            {
                this.MainController.ScrollToCenter();
            }
        }

        private new void OnEnable()
        {
            for (int i = 0; i < this._equipSummonItemCards.Count; i++)
            {
                if (this._equipSummonItemCards[i].OnButton == null)
                {
                    this._equipSummonItemCards[i].OnButton = new Action<Button>(this.OnButtonEvent);
                }
            }
            for (int j = 0; j < this._ownSummonItemCards.Count; j++)
            {
                if (this._ownSummonItemCards[j].OnButton == null)
                {
                    this._ownSummonItemCards[j].OnButton = new Action<Button>(this.OnButtonEvent);
                }
            }
        }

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
            int num = 100;
            if (curGold >= num && (!this.tutorialHelper.HasFlag(16, -1) && !this.tutorialHelper.HasFlag(32, -1) && !this.tutorialHelper.HasFlag(15, -1)))
            {
                this.TMP_Gachaing.text = this.TMP_GachaCost.text;

                this.TMP_Gachaing.color = this.costAvailableColor;
                return;
            }
            this.TMP_Gachaing.text = this.TMP_GachaCost.text;
            this.TMP_Gachaing.color = this.costNotAvailableColor;
            this.IMG_RedDot.gameObject.SetActive(false);
        }

        public void Cheat_GetRandomSummon()
        {
            ECharacterType characterType = (ECharacterType)UnityEngine.Random.Range(0, 5);
            BigInteger currency = this.userData.Currency.GetBigInteger(ECurrency.Gold);
            this.userData.Currency.SetBigInteger(ECurrency.Gold, currency - 100);
            SummonOwnInfo summonInfo = this.userData.GetSummonInfoForType(characterType);
            if (summonInfo != null)
            {
                summonInfo.IncCountInfo(1);
                this.UpdateEquipList();
                this.UpdateOwnList();
                LocalSaveManager.Inst.SaveToFile_0();
                global::Singleton<MaoAnalytics>.instance.LogFlowStepStart("summon");
                global::Singleton<MaoAnalytics>.instance.LogFlowStepEnd("summon");
                ItemType itemType = ItemType.Summon;
                ECurrency currencyType = ECurrency.Gold;
                string accountName = "user";
                string itemTypeName = itemType.ToString();
                string item = characterType.ToString();
                BigInteger price = -100;
                string orderID = "117";
                string productID = itemTypeName + "_" + item + "_rand";
                BigInteger previousCurrency = currency;
                BigInteger currentCurrency = this.userData.Currency.GetBigInteger(currencyType);
                global::Singleton<MaoAnalytics>.instance.LogIngameBuy(accountName, productID, itemTypeName, item, price.ToString(), "Gold", this.TMP_GachaCost.text, orderID, productID, productID, previousCurrency, currentCurrency);
            }
        }

        

        public void UpdateEquipList()
        {
            for (int i = 0; i < this._equipSummonItemCards.Count; i++)
            {
                this._equipSummonItemCards[i].ID = i.ToString();
                this._equipSummonItemCards[i].SetItem(null);
            }
            for (int j = 0; j < this.userData.OwnSummonInfos.Count; j++)
            {
                if (this.userData.OwnSummonInfos[j].IsLocked && j < this._equipSummonItemCards.Count)
                {
                    this._equipSummonItemCards[j].ID = j.ToString();
                    this._equipSummonItemCards[j].SetItem(this.userData.OwnSummonInfos[j]);
                    this._equipSummonItemCards[j].VisibleFocusingArrow = (this._equipSummonItemCards[j].Model == this._curSelectedEquipCandidate);
                }
            }
        }

        public void UpdateOwnList()
        {
            List<SummonOwnInfo> ownSummonInfos = new List<SummonOwnInfo>(this.userData.OwnSummonInfos);
            ownSummonInfos.Sort(delegate (SummonOwnInfo x, SummonOwnInfo y)
            {
                if (x.SummonInfo.level == y.SummonInfo.level)
                {
                    return x.Index - y.Index;
                }
                return y.SummonInfo.level - x.SummonInfo.level;
            });
            ownSummonInfos.Sort(delegate (SummonOwnInfo x, SummonOwnInfo y)
            {
                if (x.IsLocked == y.IsLocked)
                {
                    return 0;
                }
                if (!x.IsLocked)
                {
                    return -1;
                }
                return 1;
            });
            for (int i = 0; i < ownSummonInfos.Count; i++)
            {
                if (i < this._ownSummonItemCards.Count)
                {
                    this._ownSummonItemCards[i].ID = i.ToString();
                    this._ownSummonItemCards[i].SetItem(ownSummonInfos[i]);
                }
            }
            for (int j = 0; j < this._ownSummonItemCards.Count; j++)
            {
                this._ownSummonItemCards[j].transform.SetSiblingIndex(j);
            }
        }

        public void StartEquippingMode(SummonOwnInfo summonOwnInfo)
        {
            
            this._curSelectedEquipCandidate = summonOwnInfo;
            this.UpdateEquipList();
            global::UnityEngine.Object sortationPopup = global::Singleton<PopupSortation>.Inst.Pop();
            if (sortationPopup != null && (sortationPopup as Popup_Sortation).curItemType == ItemType.Summon)
            {
                (sortationPopup as Popup_Sortation).Close();
            }
            else
            {
                Singleton<PopupSortation>.Inst.OpenPopup(ItemType.Summon , 0);
            }
            UiManager.BackButtonQueue.Enqueue(new Action(this.ExitEquippingMode));
        }

        public void ExitEquippingMode()
        {
            events.OnEventClicking("MENU_FUNCTION_SUMMON_SELECT_CANCEL");
            this.Pop();
        }

        public void EquipSummonAt(int index)
        {
            SummonOwnInfo summonOwnInfo = this.userData.GetSummonInfoForType(_curSelectedEquipCandidate.SummonInfo.type);
            if (summonOwnInfo == null)
            {
                return;
            }
            for (int i = 0; i < this.userData.OwnSummonInfos.Count; i++)
            {
                this.userData.OwnSummonInfos[i].IsLocked = false;
            }
            summonOwnInfo.IsLocked = true;
            this._curSelectedEquipCandidate = summonOwnInfo;
            UserData.Instance.NowEquipSummonInfo = summonOwnInfo;
            this.UpdateEquipList();
            this.UpdateOwnList();
            LocalSaveManager.Inst.SaveToFile_0();

            switch (this._curSelectedEquipCandidate.SummonInfo.type)
            {
                case ECharacterType.Soldier:
                    events.OnEventClicking("MENU_FUNCTION_SUMMON_SELECT_SOLDIER");
                    break;
                case ECharacterType.Cop:
                    events.OnEventClicking("MENU_FUNCTION_SUMMON_SELECT_COP");
                    break;
                case ECharacterType.Firefighter:
                    events.OnEventClicking("MENU_FUNCTION_SUMMONSELECT_FIREFIGHTER");
                    break;
                case ECharacterType.Cook:
                    events.OnEventClicking("MENU_FUNCTION_SUMMON_SELECT_COOK");
                    break;
                case ECharacterType.Doctor:
                    events.OnEventClicking("MENU_FUNCTION_SUMMON_SELECT_DOCTOR");
                    break;
            }
            this.PopupControl.ClosePopup(null, true);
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
                PopupBase popupBase = this.PopupControl.NotifyPopup(E_PopupID.PopupInfoSummon, 0);
                if (popupBase != null)
                {
                    popupBase.GetComponent<PopupSummon>().InitData(this.userData.NowEquipSummonInfo);
                }
            }
        }

        [SerializeField]
        private List<ItemCard_Equipped> _equipSummonItemCards;
        
        [SerializeField]
        private Transform _ownSummonItemCardsContaner;
        
        [SerializeField]
        private List<ItemCard> _ownSummonItemCards;
        
        private SummonOwnInfo _curSelectedEquipCandidate;
        
        private const int GachaCost = 100;
    }
}
