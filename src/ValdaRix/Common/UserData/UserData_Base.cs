using System;

namespace ValdaRix.Common
{
    // UserData 저장 섹션 베이스
    [Serializable]
    public class UserData_Base
    {
    }
}
