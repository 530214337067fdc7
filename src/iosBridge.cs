using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Thin wrappers over functions linked statically into the iOS binary. They resolve only in an iOS
/// build.
/// </summary>
public class iosBridge
{


    //-----------------------导入方法-------------------
    [DllImport("__Internal")]
    private static extern void _zw_ios_init();
    [DllImport("__Internal")]
    private static extern void _zw_ios_tourist_login();
    [DllImport("__Internal")]
    private static extern void _zw_ios_wx_login();
    [DllImport("__Internal")]
    private static extern void _zw_ios_qq_login();
    [DllImport("__Internal")]
    private static extern void _zw_ios_pay_iap(string amount, string goodId, string goodName, string tradeNo, string notifyUrl);
    [DllImport("__Internal")]
    private static extern void _zw_ios_pay_wx(string amount, string goodId, string goodName, string tradeNo, string notifyUrl);
    [DllImport("__Internal")]
    private static extern void _zw_ios_pay_alipay(string amount, string goodId, string goodName, string tradeNo, string notifyUrl);
    [DllImport("__Internal")]
    private static extern bool _zw_ios_wx_installed();


    // 初始化sdk接口
    public static void zw_ios_init()
    {
        _zw_ios_init();
    }

    // 游客登录
    public static void zw_ios_tourist_login()
    {
        _zw_ios_tourist_login();
    }

    // 微信登录
    public static void zw_ios_wx_login()
    {
        _zw_ios_wx_login();
    }

    // QQ登录
    public static void zw_ios_qq_login()
    {
        _zw_ios_qq_login();
    }

    /*
     apple充值接口
     amount 美金金额 如 0.99 1.99 等
     goodId 商品id
     goodName 商品名称
     tradeNo 交易号 传空字符串时会自动生成
     notifyUrl 回调url
     */
    public static void zw_ios_pay_iap(string amount, string goodId, string goodName, string tradeNo, string notifyUrl)
    {
        _zw_ios_pay_iap(amount, goodId, goodName, tradeNo, notifyUrl);
    }

    /*
    微信支付接口
    amount 人民币金额 分为单位 如 6 元充值传 600
    goodId 商品id
    goodName 商品名称
    tradeNo 交易号 传空字符串时会自动生成
    notifyUrl 回调url
    */
    public static void zw_ios_pay_wx(string amount, string goodId, string goodName, string tradeNo, string notifyUrl)
    {
        _zw_ios_pay_wx(amount, goodId, goodName, tradeNo, notifyUrl);
    }

    /*
    支付宝支付接口
    amount 人民币金额 分为单位 如 6 元充值传 600
    goodId 商品id
    goodName 商品名称
    tradeNo 交易号 传空字符串时会自动生成
    notifyUrl 回调url
    */
    public static void zw_ios_pay_alipay(string amount, string goodId, string goodName, string tradeNo, string notifyUrl)
    {
        _zw_ios_pay_alipay(amount, goodId, goodName, tradeNo, notifyUrl);
    }

    // 判断微信是否安装
    public static bool zw_ios_wx_installed()
    {
        return _zw_ios_wx_installed();
    }
}
