/*
 * Handles an exit request. show either hands off to a platform exit path chosen by PhoneType and
 * SwitchYD and then closes itself through calBtn, or shows its own confirmation panel. calBtn runs
 * m_endCallBack and hides the panel, and exitBtn quits the application.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {
    public delegate void endFunction();
    public endFunction m_endCallBack;
	// Use this for initialization
	void Start () {
        
	}

    public void show()
    {
        if (PlayerData.Instance.PhoneType == 1 && PlayerData.Instance.SwitchYD == 2)
        {
            CmBillingAndroid.Instance.ExitWithUI();
            calBtn();
        }
        else if (PlayerData.Instance.PhoneType == 3)
        {
            // Calls exit on the current Android activity through the Unity player class. The using
            // blocks dispose the Java handles.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("exit");
                }
            }
            calBtn();
        }

        else
        {
            gameObject.SetActive(true);
        }
    }

    public void calBtn()
    {
        if (m_endCallBack != null)
            m_endCallBack();
        gameObject.SetActive(false);
    }

    public void exitBtn()
    {
        Application.Quit();
    }
}
