/*
 * Reloads one static-data table chosen by name, clearing the old entries before parsing the new
 * JSON.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Lanlezo.Statics
{
    public class Parser : IParser
    {
        public void ParseStatic(string key, string jsonString)
        {
            // First throws when no Data subclass has exactly this name.
            Type t = typeof(Data).Assembly.GetTypes().First(x => x.Name == key && x.IsSubclassOf(typeof(Data)));
            DataBase.Clear(t);
            // DoNotWrapExceptions lets errors from Parse surface unwrapped.
            typeof(DataBase).GetMethod(nameof(DataBase.Parse)).MakeGenericMethod(t)
                .Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { jsonString }, null);
        }
    }
}
