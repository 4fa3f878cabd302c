// Stands in for the app store's purchase API: every purchase answers unpaid unless a test sets AnswerPaid.
using System;

namespace Billing
{
    public class Store
    {
        public static bool AnswerPaid = false;

        public static void Purchase(string productId, Action<bool> callback)
        {
            callback(AnswerPaid);
        }
    }
}
