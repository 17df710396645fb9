/*
 * Looks up DataBase rows of one type by string key, returning null or false for a null or unknown
 * key. SummonInfoTable exposes a shared instance for summon rows.
 */
using System;
using Lanlezo.Statics;

namespace ValdaRix.Common
{
    // DataBase 테이블 하나의 키 조회 (*Table.Instance)
    public class Table<T> where T : Data
    {
        // 업그레이드 테이블은 레벨 0 ~ MaxLv 한 줄씩
        public int MaxLv => DataBase.GetCount<T>() - 1;

        public T GetData(string key)
        {
            // Returns null when the key is absent, so callers must check.
            TryGetValue(key, out T row);
            return row;
        }

        public bool TryGetValue(string key, out T row)
        {
            row = null;
            // A linear search over all keys on every lookup.
            if (key == null || Array.IndexOf(DataBase.GetKeys<T>(), key) < 0)
            {
                return false;
            }

            row = DataBase.Get<T>(key);
            return true;
        }
    }

    public class SummonInfoTable : Table<SummonInfo>
    {
        public static SummonInfoTable Instance { get; } = new SummonInfoTable();
    }
}
