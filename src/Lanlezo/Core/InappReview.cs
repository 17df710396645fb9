/*
 * Declares a static Show method that callers can invoke without an instance.
 */
using UnityEngine;

namespace Lanlezo.Core
{
    public class InappReview
    {
        public static void Show()
        {
        }
    }
}
