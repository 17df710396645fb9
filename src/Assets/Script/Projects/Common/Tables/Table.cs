using System;
using Lanlezo.Statics;

namespace ValdaRix.Common
{
    // a lookup by key over one table of DataBase (the *Table.Instance classes)
    public class Table<T> where T : Data
    {
        // upgrade tables hold one row per level, from 0 to MaxLv
        public int MaxLv => DataBase.GetCount<T>() - 1;

        public T GetData(string key)
        {
            TryGetValue(key, out T row);
            return row;
        }

        public bool TryGetValue(string key, out T row)
        {
            row = null;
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
