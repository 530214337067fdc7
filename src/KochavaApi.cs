/// <summary>
/// Forwards Kochava analytics events to the Android activity, as FacebookLog does for Facebook.
/// Failures are swallowed there.
/// </summary>
public class KochavaApi
{
    public static void LogSDKLogin()
    {
        JavaInterface.JavaMethodCall("kochavaLogSDKLogin");
    }

    public static void LogGameLogin()
    {
        JavaInterface.JavaMethodCall("kochavaLogGameLogin");
    }

    public static void LogCreateRole()
    {
        JavaInterface.JavaMethodCall("kochavaLogCreateRole");
    }

    public static void LogTutorialComplete()
    {
        JavaInterface.JavaMethodCall("kochavaLogTutorialComplete");
    }

    public static void LogPurchaseComplete(string goodsId, string roleId, double price)
    {
        JavaInterface.JavaMethodCallKochavaPurchase(goodsId, roleId, price);
    }
}
