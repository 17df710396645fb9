using System;
using UnityEngine;
using System.IO;
using System.Numerics;
using System.Text;
using Encrypt = Lanlezo.Core.StringCipher;

namespace Lanlezo.Core
{
    public class User
    {
        [Serializable]
        public class UserData
        {
            public int score = 0;
            public int last_ranking = 0;
            public string fb_id = string.Empty;
            public int color = 0;
            public int skin = 0;
            public int item = 0;
            public int coin = 0;
            public int key = CoreConst.DEFAULT_KEY_CNT;
            public int stage = 0;
            public int adimpressionCount = 0;
            public int rvimpressionCount = 0;
            public int isimpressionCount = 0;
            public string nick_name = string.Empty;
            public string country = string.Empty;
            public string createTime = DateTime.UtcNow.Ticks.ToString();
            public string updateTime = DateTime.UtcNow.Ticks.ToString();

            public int[] banner_total_cnt = new int[CoreConst.BANNER_IDX_MAX];
            public int[] banner_daily_cnt = new int[CoreConst.BANNER_IDX_MAX];
            public int[] banner_daily_time = new int[CoreConst.BANNER_IDX_MAX];

            public int[] skin_piece_cnt = new int[CoreConst.SKIN_ID_MAX];
            public bool[] skin_unlock = new bool[CoreConst.SKIN_ID_MAX];
            public bool[] skin_find = new bool[CoreConst.SKIN_ID_MAX];

            public bool is_country_unlocked = false;
            public bool is_reward_shown = false;
            public bool no_ads = false;
            public int roundCoin;

            static string GetFilePath() => Path.Combine(Application.persistentDataPath, "userdata.dat");

            public static UserData LoadFromLocal()
            {
                if (PlayerPrefs.HasKey(CoreConst.USER_DATA_KEY))
                {
                    var path = GetFilePath();
                    
                    var file = File.Open(path,
                        FileMode.Open, FileAccess.Read, FileShare.Read);
                    
                    var raw = file.Length == 0 ? null : new byte[file.Length];
                    
                    if (raw == null)
                    {
                        file.Close();
                        PlayerPrefs.DeleteKey(CoreConst.USER_DATA_KEY);
                        PlayerPrefs.Save();
                        return new UserData();
                    }
                    
                    file.Read(raw, 0, raw.Length);
                    file.Close();
                    
                    var dataString = Encoding.UTF8.GetString(raw);
                    
                    if (DecayCoreManager.Inst.EncodedKey >= 0)
                        dataString = Encrypt.Decrypt(dataString, DecayCoreManager.Inst.EncodedKey);

                    return JsonUtility.FromJson<UserData>(dataString);
                }

                return new UserData();
            }

            public void SaveToLocal()
            {
                try
                {
                    var data = JsonUtility.ToJson(this);
                    if (DecayCoreManager.Inst.EncodedKey >= 0)
                        data = Encrypt.Encrypt(data, DecayCoreManager.Inst.EncodedKey);

                    var bytes = Encoding.UTF8.GetBytes(data);
                    var path = GetFilePath();

                    var file = new FileStream(path,
                        FileMode.Create, FileAccess.Write);


                    var val = string.IsNullOrEmpty(data) ? System.Text.Encoding.UTF8.GetBytes(@"{}") : bytes;
                    file.Write(val, 0, val.Length);
                    file.Close();
                    PlayerPrefs.SetInt(CoreConst.USER_DATA_KEY, 1);
                    PlayerPrefs.Save();


                }
                catch (Exception e)
                {
                    Debug.LogWarning($"System.IO Exception {e.Message}");
                    _dirty = true;
                }
            }

            public void InitCPBannerInfo()
            {
                banner_total_cnt = new int[CoreConst.BANNER_IDX_MAX];
                banner_daily_cnt = new int[CoreConst.BANNER_IDX_MAX];
                banner_daily_time = new int[CoreConst.BANNER_IDX_MAX];
            }
        }

        public delegate void ChangedCoinEvent();

        #region consts

        const int SKIN_ID_MAX = 100;

        const int BANNER_ID_MAX = 10;

        #endregion

        static UserData _data;
        static bool _dirty;
        static int _lastLoseCoin;

        public static System.Action RefreshNoAds;
        public static ChangedCoinEvent OnChangedCoinEvent { get; set; }
        public static DateTime LastAdTime;

        public static void Init()
        {
            if (_data != null) return;

            _data = UserData.LoadFromLocal();
        }

        public static bool IsInitialize => _data != null;

        public static void Save()
        {
            if (!_dirty) return;
            _dirty = false;
            _data.SaveToLocal();
        }

        #region data management

        public static int Coin
        {
            get => _data.coin;
            set
            {
                if (!DecayCoreManager.Inst.IsRemote && _data.coin > value)
                    _lastLoseCoin = _data.coin - value;

                _data.coin = value;
                _dirty = true;

                OnChangedCoinEvent?.Invoke();
            }
        }

        public static int RoundCoin
        {
            get => _data.roundCoin;
            set
            {
                _data.roundCoin = value;
                _dirty = true;
            }
        }

        public static int LastLoseCoin
        {
            get => _lastLoseCoin;
            set => _lastLoseCoin = value;
        }

        public static int Key
        {
            get => _data.key;
            set
            {
                _dirty = true;
                _data.key = value;
            }
        }

        public static int Stage
        {
            get => _data.stage;
            set
            {
                _dirty = true;
                _data.stage = value;
            }
        }

        public static string NickName
        {
            get => _data.nick_name;
            set { _data.nick_name = value; _dirty = true; }
        }

        public static string Country
        {
            get => _data.country;
            set { _data.country = value; _dirty = true; }
        }

        public static int Skin
        {
            get => _data.skin;
            set { _data.skin = value; _dirty = true; }
        }

        public static int Item
        {
            get => _data.item;
            set { _data.item = value; _dirty = true; }
        }

        public static bool IsCountryUnlocked
        {
            get => _data.is_country_unlocked;
            set { _data.is_country_unlocked = value; _dirty = true; }
        }

        public static int Color
        {
            get => _data.color;
            set { _data.color = value; _dirty = true; }
        }


        public static int AdImpressionCount
        {
            get => _data.adimpressionCount;
            set { _data.adimpressionCount = value; _dirty = true; }
        }

        public static int IsImpressionCount
        {
            get => _data.isimpressionCount;
            set { _data.isimpressionCount = value; _dirty = true; }
        }

        public static int RvImpressionCount
        {
            get => _data.rvimpressionCount;
            set { _data.rvimpressionCount = value; _dirty = true; }
        }

        public static int Score
        {
            get => _data.score;
            set { _data.score = value; _dirty = true; }
        }

        public static int LastRanking
        {
            get => _data.last_ranking;
            set { _data.last_ranking = value; _dirty = true; }
        }

        public static string FIREBASE_UID
        {
            get => _data.fb_id;
            set { _data.fb_id = value; _dirty = true; }
        }

        public static int GetSkinCnt(int skinID)
        {
            return _data.skin_piece_cnt[skinID];
        }

        public static bool IsSkinFound(int skinID)
        {
            return _data.skin_find[skinID];
        }

        public static bool IsSkinUnlocked(int skinID)
        {
            return _data.skin_unlock[skinID];
        }

        public static void IncreaseSkinCnt(int skinID, int val)
        {
            _dirty = true;

            _data.skin_piece_cnt[skinID] = Mathf.Clamp(_data.skin_piece_cnt[skinID] + val, 0,
                DecayCoreManager.Inst.GetSkinTableInfo(skinID, 0).piece_cnt);

            if (CoreConst.STORE_UI_INCEASE_PIECE > 0)
                GameEvent.ProductIncreaseEvent?.Invoke(
                    new PieceIncEvent(skinID, DecayCoreManager.Inst.GetSkinTableInfo(skinID, 0).adType,
                        _data.skin_piece_cnt[skinID]));
        }

        public static void SetSkinFound(int skinID)
        {
            if (_data.skin_find[skinID] == false)
            {
                _dirty = true;
                _data.skin_find[skinID] = true;
            }
        }

        public static void SetSkinUnlocked(int skinID)
        {
            if (_data.skin_unlock[skinID] == false)
            {
                _dirty = true;
                _data.skin_find[skinID] = true;
                _data.skin_unlock[skinID] = true;
                _data.skin_piece_cnt[skinID] = DecayCoreManager.Inst.GetSkinTableInfo(skinID, 0).piece_cnt;

                if (CoreConst.STORE_UI_ENABLE > 0)
                    GameEvent.ProductCheckEvent?.Invoke("SkinUnlock");
#if UNITY_IOS && !UNITY_EDITOR
                if (CoreConst.ALARM_SKIN_UNLOCKED > 0)
                    CompToys.LocalNotificationIOS.AddNotification($"NEW_SKIN_UNLOCKED_{skinID}",
                        $"{LocaleChecker.GetLocalizedString("NEW_SKIN_UNLOCKED", "I_WANT")} {skinID}");
#endif
            }
        }

        public static void SetSkinUnlockedAll()
        {
            _dirty = true;

            for (int i = 0; i < SKIN_ID_MAX; ++i)
            {
                _data.skin_unlock[i] = true;
                _data.skin_piece_cnt[i] = DecayCoreManager.Inst.SkinTableInfo[i].piece_cnt;
            }

            Save();
        }

        public static bool IsRewardShown
        {
            get => _data.is_reward_shown;
            set
            {
                _dirty = true;
                _data.is_reward_shown = value;
            }
        }

        public static bool NoAds
        {
            get => _data.no_ads;
            set
            {
                _data.no_ads = value;
                RefreshNoAds?.Invoke();
            }
        }

        #region In-game CrossPromotion feature

        public static int GetDailyBannerCount(int bannerID)
        {
            TimeSpan passedTime = DateTime.UtcNow - DateTimeOffset.FromUnixTimeSeconds(_data.banner_daily_time[bannerID]).UtcDateTime;
            if (passedTime.TotalHours >= 24.0f)
                return 0;

            return _data.banner_daily_cnt[bannerID];
        }

        public static int GetBannerCount(int bannerID)
        {
            return _data.banner_total_cnt[bannerID];
        }

        public static void IncreaseBannerCount(int bannerID)
        {
            _dirty = true;

            _data.banner_total_cnt[bannerID]++;
            _data.banner_daily_cnt[bannerID] = GetDailyBannerCount(bannerID) + 1;
            _data.banner_daily_time[bannerID] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            Save();
        }


        #endregion

        #endregion
    }
}
