using System;
using System.Linq;
using Lanlezo.Statics;

namespace ValdaRix.Common
{
    // 에디터에서 설정하는 id 순 목록
    [Serializable]
    public class NamedArrayBase<T> where T : Data
    {
        public T[] list = new T[0];

        // curId 이상인 첫 항목, 없으면 null
        public static T GetNextInfo(T[] list, int curId)
        {
            return list.FirstOrDefault(x => x.id >= curId);
        }
    }
}
