/*
 * Lazily created singleton that forwards ad requests to a static Java class through Unity's
 * Android bridge. InitAdunionInsCs must run first, because it binds mAdUnionCls and hands the
 * current activity to the Java side; every other method calls a static method on that handle.
 */
using UnityEngine;

public class AdunionIns
{
	private AndroidJavaClass mAdUnionCls;
	
	private static AdunionIns mInstance = null;
	public static AdunionIns Instance {
		get
        {
            if (mInstance == null) {
                mInstance = new AdunionIns();
            }
            return mInstance;
        }
	}
	public void InitAdunionInsCs()
	{
		mAdUnionCls = new AndroidJavaClass("com.letang.adunion.JoyAd4Unity");
		using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mAdUnionCls.CallStatic("InitAdunionUnity", jobj);
            }
        }
	}
	public void ShowFullScreenAdCs(string adpoint)
	{
		mAdUnionCls.CallStatic("ShowAd", adpoint);
	}
	
	public void ShowBannerAdCs(int position)
	{
		mAdUnionCls.CallStatic("ShowBannerAd", position);
	}
	
	public void CloseBannerAdCs()
	{
		mAdUnionCls.CallStatic("CloseBannerAd");
	}

	public void DestroyAdsCs()
	{
		mAdUnionCls.CallStatic("DestroyAds");
	}
}
