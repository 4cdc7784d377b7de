/*
 * Forwards login, payment and push-tag calls to one Android Java class through a handle shared by
 * all the methods.
 */
using UnityEngine;

public class meizuSDKsys {

    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.mz.MainActivity");

    public static void meizuLogin() {
        m_ajc.CallStatic("meizuLogin");
    }

    public static void meizuPay(string cp_oder_id,
        string product_id,
        string product_subject,
        string product_body,
        string product_unit,
        int buy_amount,
        string product_per_price,
        string total_price,
        int create_time,
        int pay_type,
        string sign,
        string sign_type,
        int app_id,
        string user_info,
        string strUID) {
        // All fifteen values go to Java in the declared order, so the Java method must take the
        // same order and types, with ints at buy_amount, create_time, pay_type and app_id. The
        // sign and sign_type are passed on as given and are not computed or checked here.
        m_ajc.CallStatic("meizuPay",
            cp_oder_id,
        product_id,
        product_subject,
        product_body,
        product_unit,
        buy_amount,
        product_per_price,
        total_price,
        create_time,
        pay_type,
        sign,
        sign_type,
        app_id,
        user_info,
        strUID);
    }
    public static void meizuXgPush(string account)
    {
        m_ajc.CallStatic("meizuXgPush", account);
    }
    public static void meizuSetTag(string tag)
    {
        m_ajc.CallStatic("meizuSetTag", tag);
    }
    public static void meizuDelTag(string tag)
    {
        m_ajc.CallStatic("meizuDelTag", tag);
    }
}
