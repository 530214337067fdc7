/*
 * Thin static wrapper over iosBridge. Each method passes its arguments unchanged to the matching
 * native iOS SDK call, so amounts keep the bridge's units: dollars for Apple, fen for WeChat and
 * Alipay.
 */
using UnityEngine;


public class iosHelper
{
    public iosHelper()
    {

    }

    public static void Init()
    {
        iosBridge.zw_ios_init();
    }

    // 游客登录
    public static void LoginTourist()
    {
        iosBridge.zw_ios_tourist_login();
    }

    // QQ登录
    public static void LoginQQ()
    {
        iosBridge.zw_ios_qq_login();
    }

    // 微信登录
    public static void LoginWX()
    {
        iosBridge.zw_ios_wx_login();
    }


    // apple充值
    public static void PayIAP(string amount, string goodId, string goodName, string tradeNo, string notifyUrl)
    {
        // An empty tradeNo is passed through as is; the bridge notes say the native side then
        // generates one.
        iosBridge.zw_ios_pay_iap(amount, goodId, goodName, tradeNo, notifyUrl);
    }

    // 微信充值
    public static void PayWX(string amount, string goodId, string goodName, string tradeNo, string notifyUrl)
    {
        iosBridge.zw_ios_pay_wx(amount, goodId, goodName, tradeNo, notifyUrl);
    }

    // 支付宝充值
    public static void PayAliPay(string amount, string goodId, string goodName, string tradeNo, string notifyUrl)
    {
        iosBridge.zw_ios_pay_alipay(amount, goodId, goodName, tradeNo, notifyUrl);
    }

    // 判断微信是否安装
    public static bool IsWXInstalled()
    {
       // Nothing is cached here, so each call asks the native side again.
       return iosBridge.zw_ios_wx_installed();
    }
}
