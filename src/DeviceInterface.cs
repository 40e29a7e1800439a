using UnityEngine;
using System.Runtime.InteropServices;
#if UNITY_IPHONE
using UnityEngine.iOS;
#endif

public class DeviceInterface
{
	public delegate void ExtractProgressDelegate(int processCount, int totalCount);
	private static UnityEngine.AndroidJavaClass AppControl = new UnityEngine.AndroidJavaClass("com.yd.client.AppControl");

	public static bool DevUseWifi()
	{
		bool usrWifi = Application.internetReachability.Equals(NetworkReachability.ReachableViaLocalAreaNetwork);
		Logger.Log("use wifi : " + usrWifi, "white");
		return usrWifi;
	}

	public static string DevGetInternetType()
	{
		string type = "None";
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			type = "Carrier";
		}
		else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			type = "Wifi";
		}

		return type;
	}

	public static bool DevHasInternet()
	{
		return !(Application.internetReachability == NetworkReachability.NotReachable);
	}

	public delegate void ScreenshotWriteToAlbumCallBack(int success, string error);

	private static void ScreenshotWriteToAlbum(byte[] data, int len, ScreenshotWriteToAlbumCallBack cb)
	{
	}

	private static string GetBundleVersion()
	{
		string version = AppControl.CallStatic<string>("GetVersionName");
		return version;
	}

	private static string GetBundleShortVersion()
	{
		string version = AppControl.CallStatic<string>("GetVersionName");
		return version;
	}

	private static string GetCountryName()
	{
		string country = "cn";
		AndroidJavaObject telephonyManager = AndroidUtil.Activity.Call<AndroidJavaObject>("getSystemService", "phone");
		if (telephonyManager != null)
		{
			country = telephonyManager.Call<string>("getSimCountryIso");
		}
		return country;
	}

	private static string GetLanguage()
	{
		return "en";
	}

	public static void CopyStringToDevClipboard(string copyString)
	{
		AndroidUtil.Activity.Call("CopyStringToClipboard", copyString);
	}

	public static void DevScreenshotToAlbum(byte[] data, int len)
	{
		ScreenshotWriteToAlbum(data, len, DevScreenshotToAlbumCallBack);
	}

	[AOT.MonoPInvokeCallback(typeof(DeviceInterface.ScreenshotWriteToAlbumCallBack))]
	public static void DevScreenshotToAlbumCallBack(int success, string error)
	{
		if (success > 0)
		{
		}
		else
		{
		}
	}
    [DllImport("client")]
	private static extern System.IntPtr ydDataEncrypt(int inDataLen, byte[] inData, ref int outLen);
    [DllImport("client")]
	private static extern System.IntPtr ydDataDecrypt(byte[] inData, ref int outLen);

	public static byte[] DevEncryptBytes(int inDataLen, byte[] inData)
	{
		int outLen = 0;
		System.IntPtr ptr = System.IntPtr.Zero;
		ptr = ydDataEncrypt(inDataLen, inData, ref outLen);
		byte[] outData = new byte[outLen];
		System.Runtime.InteropServices.Marshal.Copy(ptr, outData, 0, outLen);

		return outData;
	}

	public static byte[] DevDecryptBytes(int inDataLen, byte[] inData)
	{
		int outLen = 0;
		System.IntPtr ptr = System.IntPtr.Zero;
		ptr = ydDataDecrypt(inData, ref outLen);
		byte[] outData = new byte[outLen];
		System.Runtime.InteropServices.Marshal.Copy(ptr, outData, 0, outLen);

		return outData;
	}

	public static string DevGetSystemVersion()
	{
		return SystemInfo.operatingSystem;
	}

	public static string DevGetHardwareInfo()
	{
		return SystemInfo.graphicsDeviceName;
	}

	public static string DevGetDevice()
	{
		return SystemInfo.deviceModel;
	}

	public static string DevGetDeviceName()
	{
		return SystemInfo.deviceName;
	}

	public static string DevGetBunbleVersion()
	{
		return GetBundleShortVersion();
	}

	public static string DevGetCountryName()
	{
		string country = "Unknow";
		country = GetCountryName();

		Debug.Log("** DevGetCountryName ** -> " + country);
		return country.ToLower();
	}

	public static string DevGetLanguage()
	{
		string lang = "en";
		string defLang = lang;
		Debug.Log("Application.systemLanguage = " + Application.systemLanguage);

		switch (Application.systemLanguage)
		{
			case SystemLanguage.Arabic:
				{
					defLang = "ar";
					break;
				}
			case SystemLanguage.Dutch:
				{
					defLang = "nl";
					break;
				}
			case SystemLanguage.French:
				{
					defLang = "fr";
					break;
				}
			case SystemLanguage.German:
				{
					defLang = "de";
					break;
				}
			case SystemLanguage.Greek:
				{
					defLang = "gr";
					break;
				}
			case SystemLanguage.Indonesian:
				{
					defLang = "id";
					break;
				}
			case SystemLanguage.Italian:
				{
					defLang = "it";
					break;
				}
			case SystemLanguage.Japanese:
				{
					defLang = "jp";
					break;
				}
			case SystemLanguage.Korean:
				{
					defLang = "kr";
					break;
				}
			case SystemLanguage.Polish:
				{
					defLang = "pl";
					break;
				}
			case SystemLanguage.Portuguese:
				{
					defLang = "pt";
					break;
				}
			case SystemLanguage.Russian:
				{
					defLang = "ru";
					break;
				}
			case SystemLanguage.Spanish:
				{
					defLang = "es";
					break;
				}
			case SystemLanguage.Swedish:
				{
					defLang = "se";
					break;
				}
			case SystemLanguage.Thai:
				{
					defLang = "th";
					break;
				}
			case SystemLanguage.Turkish:
				{
					defLang = "tr";
					break;
				}
			case SystemLanguage.Vietnamese:
				{
					defLang = "vi";
					break;
				}
			case SystemLanguage.Chinese:
			case SystemLanguage.ChineseSimplified:
				{
					defLang = "zh-Hans";
					break;
				}
			case SystemLanguage.ChineseTraditional:
				{
					defLang = "zh-Hant";
					break;
				}
			case SystemLanguage.Unknown:
				{
					defLang = lang;
					break;
				}
		}

		Debug.Log("************: lang=== " + defLang);
		return defLang;
	}

	public static string DevGetDefaultLanguage()
	{
		return "en";
	}

	public static void DevSetFitQuality()
	{
		QualitySettings.SetQualityLevel(2);
	}
}
