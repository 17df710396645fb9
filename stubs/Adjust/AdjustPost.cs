// Stand-in for the maker's Adjust wrappers (Lanlezo.Adjust.AdjustPost, scAdjust.AdjustUtil): the attribution service is not reached, each post is logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lanlezo.Adjust
{
    public static class AdjustPost
    {
        public static void Post(Dictionary<string, string> values, string tag)
        {
            Debug.Log(tag + " " + string.Join(",", values.Select(v => v.Key + "=" + v.Value)));
        }

        public static void PostEvent(string eventToken, Dictionary<string, string> values, string productId, bool isRevenue, string tag)
        {
            Debug.Log("[Adjust]" + tag + " event " + eventToken + " " + productId + (isRevenue ? " revenue" : ""));
        }
    }
}

namespace scAdjust
{
    public static class AdjustUtil
    {
        public static void PostIapLog(string eventName, string productId, string price)
        {
            Debug.Log("[Adjust]" + eventName + " " + productId + " " + price);
        }

        public static void PostBurger(string uuid)
        {
            Debug.Log("[Adjust]Burger " + uuid);
        }
    }
}
