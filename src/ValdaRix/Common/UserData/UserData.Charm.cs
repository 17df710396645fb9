namespace ValdaRix.Common
{
    public partial class UserData
    {
        // 활성화된 부적의 값: 이 게임의 저장 데이터에는 부적이 없으니 0
        public static int GetActivatedCharmValueOfType(E_CharmType type)
        {
            // Always 0, so charm bonuses add nothing.
            return 0;
        }
    }
}
