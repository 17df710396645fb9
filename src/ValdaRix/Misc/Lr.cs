/*
 * Screen text. GetLv turns 3 into "Lv.3", and the error text comes from Locale().
 */
using Lanlezo.Statics;

namespace ValdaRix.Misc
{
    // 화면 문구
    public static class Lr
    {
        public static string TXT_ERR_SKILLINCOOLTIME => "ErrMsg_SkillInCoolTime".Locale();

        public static string GetLv(int level) => $"Lv.{level}";
    }
}
