/*
 * Static wrappers that log Facebook login, registration, tutorial and purchase events by calling
 * named methods on the Android activity through JavaInterface.
 */
using UnityEngine;


public class FacebookLog
{
    public static void LogCompleteLogin()
    {
        JavaInterface.JavaMethodCall("facebookLogCompleteLogin");
    }

    public static void LogCompleteRegistration()
    {
        JavaInterface.JavaMethodCall("facebookLogCompleteRegistration");
    }

    public static void LogCompleteTutorial()
    {
        JavaInterface.JavaMethodCall("facebookLogCompleteTutorial");
    }

    public static void LogCompletePurchase(string userId, string goodsId, double price)
    {
        JavaInterface.JavaMethodCallFacebookPurchase(userId, goodsId, price);
    }

}
