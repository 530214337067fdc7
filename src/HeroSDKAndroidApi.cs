/*
 * Static entry points that hand login and purchase requests to the Android side through
 * JavaInterface calls.
 */
using UnityEngine;

/*
 * android平台接口调用类
*/

public class HeroSDKAndroidApi
{
    public static void Login()
    {
        JavaInterface.JavaMethodCall("HeroSDKLogin");
    }

    public static void Purchase(string goodsId, string roleId, string orderInfo)
    {
        JavaInterface.JavaMethodCallSDKPay(goodsId, roleId, orderInfo);
    }
}
