/*
 * Looks up a longitude and latitude for the caller's IP address from a map web service and hands
 * them to a callback. AKSNCaculater builds the signature value sn: it percent-encodes the query
 * pairs, appends them to the path with the secret key, encodes that whole string again and passes
 * it to HelperUtils.Md5Sum. GetAddressFromIP is a coroutine that signs the fixed ak and coor
 * parameters, sends the request with WWW, polls it once per frame for up to 15 seconds and reads
 * status and content.point from the JSON reply.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;
using System.Linq;

public class AKSNCaculater
{
    //替换字符,不替换0-9-.,A-Z,a-z,_~
    private static string UrlEncode(string str)
    {
        // Escaped output is pure ASCII, so the byte loop edits characters one to one; it raises
        // the two hex digits after each '%' to upper case, e.g. %3a becomes %3A ('a' is 97, minus
        // 32 gives 65, 'A'), while digits sit below 'a' and stay as they are.
        str = Uri.EscapeDataString(str);
        var chars = System.Text.Encoding.ASCII.GetBytes(str);
        for (var i = 0; i < chars.Length; i++)
        {
            if (chars[i] == '%')
            {
                if (chars[i + 1] >= 'a') chars[i + 1] -= 32;
                if (chars[i + 2] >= 'a') chars[i + 2] -= 32;
                i += 2;
            }
        }

        return System.Text.Encoding.ASCII.GetString(chars);
    }

    //弃用 System.Web.HttpUtility.UrlEncode
    //替换的更加严格
    private static string HttpBuildQuery(IDictionary<string, string> querystring_arrays)
    {
        var sb = new System.Text.StringBuilder();
        foreach (var item in querystring_arrays)
        {
            sb.Append(UrlEncode(item.Key));
            sb.Append("=");
            sb.Append(UrlEncode(item.Value));
            sb.Append("&");
        }

        // Drops the '&' after the last pair; an empty dictionary leaves the builder empty and
        // Remove(-1, 1) throws ArgumentOutOfRangeException, so at least one pair is expected.
        sb.Remove(sb.Length - 1, 1);
        return sb.ToString();
    }

    //返回sn
    public static string CaculateAKSN(string ak, string sk, string url, IDictionary<string, string> querystring_arrays)
    {
        //1.对Query进行encode
        var querystring = HttpBuildQuery(querystring_arrays);
        //2.拼接请求串
        var rawStr = UrlEncode(url + '?' + querystring + sk);
        //3.计算sn
        return HelperUtils.Md5Sum(rawStr);
    }
}

public class AddressTool
{
    public static IEnumerator GetAddressFromIP(Callback<float,float, bool> callback)
    {
        Debug.LogError("GetAddressFromIP:::");
        const string AK_STRING = "YOUR_MAP_API_AK";
        const string SK_STRING = "YOUR_MAP_API_SK";
        var querystring = new Dictionary<string, string>()
        {
            {"ak", AK_STRING},
            {"coor", "bd09ll"}
        };

        // The sn has to cover the same parameters the request URL carries, so the dictionary holds
        // exactly ak and coor, matching the format string below.
        var sn = AKSNCaculater.CaculateAKSN(AK_STRING, SK_STRING, "/location/ip", querystring);

        // The host comes from the TANK_ADDRESS_HOST environment variable when it is set, otherwise
        // from the built-in default; {2} is the host, {0} the key and {1} the signature.
        string strURL = string.Format("{2}/location/ip?ak={0}&coor=bd09ll&sn={1}", AK_STRING, sn, Environment.GetEnvironmentVariable("TANK_ADDRESS_HOST") ?? "http://api.map.baidu.com");
        bool isSuccess = false;
        using (WWW w = new WWW(strURL))
        {
            float fTimeStart = Time.time;
            bool bTimeout = false;
            // Polls once per frame; after 15 seconds of Time.time the loop breaks with the request
            // unfinished, and the w.isDone test below then skips parsing.
            while (w.isDone == false)
            {
                if ((Time.time - fTimeStart) > 15.0f)
                {
                    bTimeout = false;
                    Debug.LogError("GetAddressFromIP server time out!");
                    break;
                }
                
                yield return null;
            }
            
            float fLon = 0;
            float fLat = 0;
            if (!bTimeout&&w.isDone&&string.IsNullOrEmpty(w.error))
            {
                string jsonData = w.text;
                // The unbraced if covers the whole try block, so an empty body leaves isSuccess
                // false and both coordinates at 0.
                if (!string.IsNullOrEmpty(jsonData))
                try
                {
                    var jsObj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(jsonData);
                    int statusCode = HelperUtils.hlpObjectToInt(jsObj["status"]);
                    // Only status 0 counts as success; point.x is read as longitude and point.y as
                    // latitude.
                    isSuccess = statusCode == 0;
                    if (isSuccess)
                    {
                        var jsContent = (JsonObject)jsObj["content"];
                        fLon = HelperUtils.hlpObjectToFloat(((JsonObject)jsContent["point"])["x"]);
                        fLat = HelperUtils.hlpObjectToFloat(((JsonObject)jsContent["point"])["y"]);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("GetAddressFromIP parse error: " + e.Message);
                    isSuccess = false;
                    fLon = 0;
                    fLat = 0;
                }
            }
            Debug.LogError("GetAddressFromIP::: lon = " + fLon + " lat = " + fLat);
            // The callback runs on every path through the method; on failure it receives 0, 0 and
            // false.
            callback(fLon, fLat,isSuccess);
        }
    }
}
