/*
 * A singleton that persists across scenes and bridges the game to the Android activity. Awake
 * keeps the first instance and destroys later copies, then caches the activity once so ad,
 * purchase and quit requests go out as static Java calls. SwitchPay, buysuccess and viewsuccess
 * take incoming results.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIData : MonoBehaviour
{
    public static UIData _Instance;
    public int Switch;
    /// <summary>
    /// This is static so the cached activity outlives any duplicate UIData that is destroyed.
    /// </summary>
    public static AndroidJavaObject s_jo;

    private void Awake()
    {
        if (_Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            _Instance = this;
        }
        else if (_Instance != this)
        {
            Destroy(gameObject);
        }
        // Most calls below use s_jo with no null check, so this lookup must succeed before they
        // run.
        AndroidSingle();
        print("awake");
    }




    public void AndroidSingle()
    {
        if (s_jo == null)
        {
            // Finds the running activity through the UnityPlayer class. If the lookup fails, s_jo
            // stays null and the next AndroidSingle call tries again.
            var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
                return;
            }
            Debug.Log("jni init finish");
        }
    }

    public void ShowAd(string a)
    {
        Debug.Log("开始调用安卓" + a);
        s_jo.CallStatic("showAdInGame", a);
        Debug.Log("显示广告0");
    }
    public void ShowAdXX()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("showVideoInGame");
        Debug.Log("显示广告1");
    }
    public void ShowAdZS()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("exitGame", "2");
        Debug.Log("显示广告2");
    }

    public void ShowAdBN()
    {
        Debug.Log("开始调用安卓");
        if (s_jo != null)
        {
            s_jo.CallStatic("showBannerInGame");
        }
        Debug.Log("显示广告3");
    }
    public void hideAdBN()
    {
        Debug.Log("开始调用安卓");
        if (s_jo != null)
        {
            s_jo.CallStatic("hideBannerInGame");
        }
        Debug.Log("显示广告4");
    }

    //Java调用unity
    public void SwitchPay(string b)
    {
        // int.Parse throws on text that is not a whole number, and Switch then keeps its old
        // value.
        Switch = int.Parse(b);
        Debug.Log("==========java调用Unity+++++++++==call set ad switchUnity" + b);
    }

    //unity调用安卓
    public void UnityStar()
    {
        s_jo.CallStatic("JavaStar");
        Debug.Log("==========调用java+++++++++==JavaStar");
    }
    public void buyshow(string pid)
    {
        s_jo.CallStatic("startbuy", pid);
    }



    public static bool isNewDay()
    {
        // Each date is appended to the AllDay preference after a slash. The first call on a given
        // day records that day and returns true, and later calls that day find it and return
        // false. The dates use the device's long date format.
        if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString().ToString()))
        {
            string alldays = PlayerPrefs.GetString("AllDay");
            PlayerPrefs.SetString("AllDay", alldays + "/" + DateTime.Now.ToLongDateString().ToString());
            return true;
        }
        else
        {
            return false;
        }
    }
    public void QuitGame()
    {
        Debug.Log("开始调用安卓");
        s_jo.CallStatic("QuitGame");
        Debug.Log("退出游戏");
    }
    void Update()
    {
    }
    /// <summary>
    /// 概率函数，id：1--100的int数字
    /// </summary>
    public bool Probability(int id)
    {
        // Range(1, 101) yields 1 to 100. So id 50 gives true 50 times in 100, id 1 once in 100
        // and id 100 always.
        if (UnityEngine.Random.Range(1, 101) <= id)
        {
            return true;
        }
        return false;
    }

    public void buysuccess(string pid)
    {
        var f = GameObject.Find("Menu");
        if (pid == "removeads")
        {

        }
    }
    public void viewsuccess()
    {
        // A completed view unlocks through the shared GameMenager instance.
        GameMenager.instance.unlock();
    }
}
