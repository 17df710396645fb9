using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

namespace Lanlezo.Core
{
    public class Analytics
    {
        public enum Ad_Action
        {
            none      = 0,
            prompt    = 1,
            start     = 2,
            shown     = 3,
            dismissed = 4,
            close     = 5,
            rewarded  = 6,
            impression = 7,
            fail_show  = 8,
            fail_load  = 9,
        }

        public enum Event_Action
        {
            none   = 0,
            prompt = 1,
            accept = 2,
            deny   = 3,
        }

        public enum Noti_Placement
        {
            none   = 0,
            ios    = 1,
            option = 2,
        }

        public enum FB_EVENT
        {
            NONE = 0,
            level_end = 1,
            level_start = 2,
            tutorial_complete = 3,
            spend_virtual_currency = 4,
            earn_virtual_currency = 5,
            ad_rewarded = 6,
            ad_interstitial = 7,
            visit_shop = 8,
            ad_impression = 9,
            skill_upgrade = 10,
            prompt_ratings = 11,
            notification = 12,
            ad_open = 13,
            ad_interstital_end = 14,
            ad_rewarded_end = 15,
            ad_impression_end = 16,
        }

        public enum FB_PARAM
        {
            NONE = 0,
            level_name = 1,
            success = 2,
            timespent = 3,
            Virtual_currency_name = 4,
            value = 5,
            item_name = 6,
            is_first = 7,
            placement = 8,
            action = 9,
            ad_format = 10,
            ad_platform = 11,
            ad_source = 12,
            ad_unit_name = 13,
            currency = 14,
            skill_name = 15,
            skill_level = 16,
            best_score = 17,
            fail = 18,
            level_type = 19,
            placementid = 20,
            click_count = 21,
            count = 22,
        }

        public enum FUNNEL_AD_IS
        {
            ADFN_ISC_S = 0,
            ADFN_ISC_1_CHECK = 1,
            ADFN_ISC_2_ON = 2,
            ADFN_ISC_3_LV = 3,
            ADFN_ISC_4_INTER = 4,
            ADFN_ISC_5_N_N = 5,
            ADFN_ISC_6_TRY = 6,
            ADFN_ISC_7_CALLBACK = 7,
            ADFN_ISC_8_ID = 8,
            ADFN_ISC_9_READY = 9,
            ADFN_ISC_10_CALL = 10,
            ADFN_ISC_E = 11,
        }

        public enum AD_TYPE
        {
            None            = 0,
            interstitial    = 1,       // 插屏广告
            reward_video    = 2,       // 激励视频
            banner    = 3,
        }




        public const string PROGRESSION_EVENT = "level";
        static DateTime _playStartTime;

        static int latestRewardedVideoError = 0;
        const string SDK_NAME = "ironsource";

        static int latestInterstitialError = 0;

        static string _interstitialPlacement = "";

        static string _rewardPlacement = "";

        public delegate string ParamAction();

        static Dictionary<string, ParamAction> _additionalParam = new Dictionary<string, ParamAction>();
        static Dictionary<string, string> _userPropertyParam = new Dictionary<string, string>();

        #region Custom

        public enum Custom_Category
        {   
            Tutorial = 0,
            Normal = 1,


        }

        public enum Custom_SubCategory
        {
            Firstopen = 0,
            Firstline = 1,
            Level01 = 2,
            Level02 = 3,
            Level03 = 4,
            Level04 = 5,
            Level05 = 6,
            Level06 = 7,
            Shade01 = 8,
            Newunlock01 = 9,
            Newunlock02 = 10,
            Newunlock03 = 11,
            VisitShop01 = 12,
            VisitShop02 = 13,
            Upgrade = 14,
        }

        public enum Custom_OutCome
        {
            Start = 0,
            End = 1,
            Open = 2,
            Buy = 3,
        }

        #endregion

        public static void Init() { }

        public static void SetUserProperty(string key, string value)
        {

        }

        public static void LogFirebase(string eventName)
        {
        }

        public static void LogFirebase(string eventName, FB_PARAM param, string value)
        {


        }

        public static void LogFirebase(string eventName, FB_PARAM param, int value)
        {
        }


        public static void Event_Start(string progression, int stage, int item_name = -1,  int level_type = 0)
        {
        }
        public static void Event_StartV2(string progression, int day, int theme, int step, string stepName, 
                                        int item_name = -1, int level_type = 0)
        {
            

        
        }

        public static void Event_CompleteV2(string progression, int day, int theme, int step, string stepName,
                                            int success = 0, bool isDayComplete = false, float playTime = 0, 
                                            int fail = -1, int level_type = 0)
        {
            // 완료or실패 여부
            if (success == 1)
            {


            }
            else if (success == 0)
            {


            }

        
        }

        public static void Event_Normal_Funnel(string sub_category, Custom_OutCome outCome)
        {

        }
        public static void Event_Tutorial_Funnel(string sub_category, Custom_OutCome outCome)
        {
        }

        public static void Event_Complete(string progression, int stage, int success, float playTime = 0, int fail = -1, int level_type = 0, int click_count = 0)
        {
            
        }

        static void Event_Adjust_Complete(int stage)
        {
        }

        public static void Event_Fail(string progression, int stage, int score)
        {
        }

        public static void Event_Upgrade(string name, int level)
        {
        }

        public static void Event_GetCoin(string currency, int amount, string itemType, string placement)
        {
        }

        public static void Event_UseCoin(string currency, int amount, string itemType, string placement)
        {
        }

        public static void HandleRewardedAdFailedToLoad(string placement, int code)
        {
            string eventName = "unityads_ad_failed_to_load_" + placement;
#if USE_FIREBASE
            LogFirebase(eventName, FB_PARAM.count, code);
#endif
        }

        public static void HandleRewardedAdFailedToShow(string placement, int code)
        {
            string eventName = "unityads_ad_failed_to_show_" + placement;
#if USE_FIREBASE
            LogFirebase(eventName, FB_PARAM.count, code);
#endif
        }

        static GAAdError getLatestAdError(int errorCode)
        {
            return GAAdError.Unknown;
        }

        public static void OnApplicationPause(bool pauseStatus, string placement)
        {
            if (_rewardPlacement != placement)
                return;

            string eventName;
            if (pauseStatus)
            {
                eventName = "unityads_ad_rewarded_{0}_skip";
            }
            else
            {
                eventName = "unityads_ad_rewarded_{0}_view";
            }
            eventName = string.Format(eventName, placement);
            LogFirebase(eventName);

        }

        public static void HandleRewardedAdOpening(string placement)
        {
            EVENT_AdOpen(Ad_Action.start, placement);
        }

        public static void HandleUserEarnedReward(string placement)
        {
            EVENT_AdOpen(Ad_Action.rewarded, placement);
        }

        public static void HandleRewardedAdClosed(string placement)
        {
            EVENT_AdOpen(Ad_Action.close, placement);
        }

        public static void EVENT_AdOpen(Ad_Action action, string placement)
        {
        }


        public static void EVENT_AdInterstitial(Ad_Action action, string placement)
        {
        }

        public static void EVENT_AdReward(Ad_Action action, string placement, bool isFirst)
        {

        }

        public static void RegistParamAction(string key, ParamAction action)
        {
            if (!_additionalParam.ContainsKey(key))
            {
                _additionalParam.Add(key, action);
            }
        }


        public static void HandleInterstitialFailedToLoad(string placement, int code)
        {
            string eventName = "unityads_ad_failed_to_load_" + placement;
#if USE_FIREBASE
            LogFirebase(eventName, FB_PARAM.count, code);
#endif

        }

        public static void HandleInterstitialFailedToShow(string placement, int code)
        {
            string eventName = "unityads_ad_failed_to_show_" + placement;
#if USE_FIREBASE
            LogFirebase(eventName, FB_PARAM.count, code);
#endif
        }

        public static void HandleInterstitialOpened(string placement)
        {
        }

        public static void HandleInterstitialLeftApplication(string placement)
        {
            if (placement != _interstitialPlacement)
                return;
        }

        public static void HandleBannerFailedToLoad(int code)
        {
        }

        public static void HandleBannerOpened()
        {
        }

        public static void HandleAdClickedEvent(string adUnitId)
        {
        }

        static void EVENT_FirstOpen()
        {

        }

        public static void EVENT_FirstTap()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Tutorial, Analytics.Custom_SubCategory.Firstline, Analytics.Custom_OutCome.Start);
        }

        static void EVENT_ShopAdRewared()
        {
            string eventName = "unityads_ad_failed_to_load_rewardedAd";
#if USE_FIREBASE
            LogFirebase(eventName, FB_PARAM.count, 1);
#endif
        }

        public static void EVENT_VisitShop()
        {
        }



        public static void EVENT_VisitShop01()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.VisitShop01, Analytics.Custom_OutCome.Open);
        }

        public static void EVENT_VisitShop02()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.VisitShop02, Analytics.Custom_OutCome.Open);
        }


        public static void EVENT_VisitUpgrade()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.Upgrade, Analytics.Custom_OutCome.Open);
        }


        public static void EVENT_BuyShop01()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Normal , Analytics.Custom_SubCategory.VisitShop01, Analytics.Custom_OutCome.Buy);
        }

        public static void EVENT_BuyShop02()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.VisitShop02, Analytics.Custom_OutCome.Buy);
        }

        public static void EVENT_BuyUpgrade()
        {
            Analytics.EVENT_Custom(Analytics.Custom_Category.Normal , Analytics.Custom_SubCategory.Upgrade, Analytics.Custom_OutCome.Buy);
        }

        public static void EVENT_NewUnlock(int step)
        {
            switch (step)
            {
                case 1:
                    Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.Newunlock01, Analytics.Custom_OutCome.Open);
                    break;

                case 2:
                    Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.Newunlock02, Analytics.Custom_OutCome.Open);
                    break;
                case 3:
                    Analytics.EVENT_Custom(Analytics.Custom_Category.Normal, Analytics.Custom_SubCategory.Newunlock03, Analytics.Custom_OutCome.Open);
                    break;
            }

            
        }


        public static void EVENT_StartShade(int order)
        {
        }

        public static void EVENT_EndShade(int order)
        {
        }

        static void EVENT_IsImpression()
        {
#if UNITY_ANDROID || UNITY_IOS
            string sourceName = "";
            switch (sourceName)
            {
                case "AdMob":
                    sourceName = "admobmediation";
                    break;
                default:
                    sourceName = sourceName.ToLower();
                    break;
            }
            string eventName = "is_ad_impression_inter_" + sourceName;
            LogFirebase(eventName, FB_PARAM.count, 1);
#endif
        }

        static void EVENT_RvImpression()
        {
#if UNITY_ANDROID || UNITY_IOS
            string sourceName = "";
            switch (sourceName)
            {
                case "AdMob":
                    sourceName = "admobmediation";
                    break;
                default:
                    sourceName = sourceName.ToLower();
                    break;
            }
            string eventName = "is_ad_impression_rewarded_" + sourceName;
            LogFirebase(eventName, FB_PARAM.count, 1);
#endif
        }

        public static void EVENT_AdImpression()
        {

        }

        public static bool IsSendedEvent(string eventName)
        {
            return PlayerPrefs.GetInt(eventName, 0) == 1;
        }

        public static void SetSendedEvent(string eventName)
        {
            PlayerPrefs.SetInt(eventName, 1);
        }







        public static void EVENT_MobileNotification(Event_Action action, Noti_Placement placement)
        {
        }

        public static void EVENT_Custom(Custom_Category category, Custom_SubCategory sub_category, Custom_OutCome outcome)
        {

        }

        public static void EVENT_Custom(Custom_Category category, string sub_category, Custom_OutCome outcome)
        {

            switch(category)
            {
                case Custom_Category.Tutorial:
                    switch (outcome)
                    {
                        case Custom_OutCome.Start:
                            break;
                        case Custom_OutCome.End:
                            break;
                    }
                    break;

                case Custom_Category.Normal:
                    switch (outcome)
                    {
                        case Custom_OutCome.Start:
                            break;
                        case Custom_OutCome.End:
                            break;
                    }
                    break;
            }
     
        }




       public static void EVENT_Payment(string adjustEvet, string currency, int amount, string itemType, string itemId, string cartType )
        {
        }


    }

}
