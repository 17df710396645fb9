using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix
{
    /// <summary>
    /// 전역 설정값 클래스
    /// 다양한 게임 설정값과 상수들을 정의합니다.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 치트 기능 활성화 설정
        /// </summary>
        public static readonly bool CheatEnable = false;

        // 치트가 없으면 정식 빌드
        public static bool IsProductionPhase() => !CheatEnable;

        /// <summary>
        /// 각종 UI 색상 정의
        /// HTML 컬러 코드 형식 (#RRGGBB)
        /// </summary>
        public static readonly string Color_Gold = "#E0B534";         // 금색 텍스트 색상
        public static readonly string Color_Gem = "#09C8FF";          // 젬 텍스트 색상
        public static readonly string Color_RedError = "#FF0000";        // 오류 메시지 색상
        public static readonly string Color_GrayUnable = "#999999";      // 비활성화 요소 색상
        public static readonly string Color_White = "#FFFFFF";           // 기본 텍스트 색상
        public static readonly string Color_Contents = "#B78F5C";        // 컨텐츠 텍스트용 색상
        public static readonly string Color_GreenEmphasis = "#00D616";   // 강조 표시용 색상

        public static readonly string Color_SummonHitBlue = "#92D0FF"; // 소환몬스터 피격용 색상
        public static readonly string Color_PlayerHitRed = "#FF3535";  // 플레이어 피격용 색상

        // 스킬 상세 뷰어 스킬 레어별 컬러
        public static readonly string Color_Normal = "#838383";
        /// <summary>
        /// Rarity colors reach ItemCard.SetUIData through GetRarityColor and are parsed with
        /// ColorUtility.TryParseHtmlString, so keep the #RRGGBB form.
        /// </summary>
        public static readonly string Color_Superior = "#81BFFF";
        public static readonly string Color_Magic = "#CA85C7";
        public static readonly string Color_Rare = "#92f19c";
        public static readonly string Color_Legend = "#E8CA74";
        public static readonly string Color_Epic = "#FF0000";
        public static readonly string Color_Ancient = "#00C5C5";

        /// <summary>
        ///  Sprite Atlas 관계 폰트 linemargin 조정 설정
        /// </summary>
        public static readonly string TexName_Gold = "TexGold";          // 금색 스프라이트 이름
        /// <summary>
        /// Passed as Resources paths by ItemCard for gold and gem cards, so they must match texture
        /// names under Resources.
        /// </summary>
        public static readonly string TexName_Gem = "TexJewel";          // 젬 스프라이트 이름

        /// <summary>
        /// 플레이어 근처 판단 거리
        /// </summary>
        public static readonly float NearPlayerDistance = 5f;            // 플레이어 근접 판정 거리

        /// <summary>
        /// 전투 시스템 설정
        /// </summary>
        public static readonly float Battle_CritDmgMult_Base = 2.0f;     // 기본 치명타 배율

        /// <summary>
        /// 등급에 따른 색상 코드 반환
        /// </summary>
        /// <param name="rarity">희귀도 등급</param>
        /// <returns>해당 등급의 색상 코드</returns>
        public static string GetRarityColor(E_Rarity rarity)
        {
            // Any rarity not listed here, including Normal, gets Color_Normal.
            switch (rarity)
            {
                case E_Rarity.ANCIENT: return Config.Color_Ancient;
                case E_Rarity.LEGEND:  return Config.Color_Legend;
                case E_Rarity.EPIC:    return Config.Color_Epic;
                case E_Rarity.RARE:    return Config.Color_Rare;
                case E_Rarity.MAGIC:   return Config.Color_Magic;
                case E_Rarity.SUPERIOR:return Config.Color_Superior;
                default: return Config.Color_Normal;
            }
        }

        /// <summary>
        /// 등급에 따른 표시 이름 반환
        /// </summary>
        /// <param name="rarity">희귀도 등급</param>
        /// <returns>해당 등급의 표시 이름 텍스트키</returns>
        public static string GetRarityName(E_Rarity rarity)
        {
            // Returns a text key, not display text; any unlisted rarity, including Normal, gets
            // the Normal key.
            switch (rarity)
            {
                case E_Rarity.ANCIENT:  return "rarity_txt_Ancient";
                case E_Rarity.LEGEND:   return "rarity_txt_Legend";
                case E_Rarity.EPIC:     return "rarity_txt_Epic";
                case E_Rarity.RARE:     return "rarity_txt_Rare";
                case E_Rarity.MAGIC:    return "rarity_txt_Magic";
                case E_Rarity.SUPERIOR: return "rarity_txt_Superior";
                default: return "rarity_txt_Normal";
            }
        }
    }
}
