/* Stands in for the iOS app binary's SDK bridge, the functions iosBridge.cs imports from
   "__Internal": each call is printed to stdout with its arguments and kept as the last call.
   Nothing logs in or pays; _zw_ios_wx_installed answers the setting the player passes in. */
#include <stdio.h>

static char last_call[4096];
static int wx_installed;

static void call(const char *name)
{
    snprintf(last_call, sizeof last_call, "%s()", name);
    printf("%s\n", last_call);
    fflush(stdout);
}

static void pay(const char *name, const char *amount, const char *goodId, const char *goodName, const char *tradeNo, const char *notifyUrl)
{
    snprintf(last_call, sizeof last_call, "%s(%s, %s, %s, %s, %s)", name, amount, goodId, goodName, tradeNo, notifyUrl);
    printf("%s\n", last_call);
    fflush(stdout);
}

void _zw_ios_init(void)
{
    call("_zw_ios_init");
}

void _zw_ios_tourist_login(void)
{
    call("_zw_ios_tourist_login");
}

void _zw_ios_wx_login(void)
{
    call("_zw_ios_wx_login");
}

void _zw_ios_qq_login(void)
{
    call("_zw_ios_qq_login");
}

void _zw_ios_pay_iap(const char *amount, const char *goodId, const char *goodName, const char *tradeNo, const char *notifyUrl)
{
    pay("_zw_ios_pay_iap", amount, goodId, goodName, tradeNo, notifyUrl);
}

void _zw_ios_pay_wx(const char *amount, const char *goodId, const char *goodName, const char *tradeNo, const char *notifyUrl)
{
    pay("_zw_ios_pay_wx", amount, goodId, goodName, tradeNo, notifyUrl);
}

void _zw_ios_pay_alipay(const char *amount, const char *goodId, const char *goodName, const char *tradeNo, const char *notifyUrl)
{
    pay("_zw_ios_pay_alipay", amount, goodId, goodName, tradeNo, notifyUrl);
}

/* An int: .NET marshals a P/Invoke's bool return as a 4-byte BOOL. */
int _zw_ios_wx_installed(void)
{
    call("_zw_ios_wx_installed");
    return wx_installed;
}

/* The stand-in's own entries, for the player program (Player.IosInternal). */
void stand_in_set_wx_installed(int installed)
{
    wx_installed = installed;
}

const char *stand_in_last_call(void)
{
    return last_call;
}
