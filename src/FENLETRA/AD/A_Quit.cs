/*
 * On mobile platforms, checks each frame for the Escape key and hands quitting to a Java method on
 * the current Android activity.
 */
using UnityEngine;

namespace FENLETRA.AD
{
    public class A_Quit : MonoBehaviour
    {
        private void Update()
        {
            if (Application.isMobilePlatform)     //是否为手持设备
            {
                if (Input.GetKeyDown(KeyCode.Escape))     //安卓设备安卓返回键监听 
                {
                    // Reaches the running activity through UnityPlayer's static currentActivity
                    // field.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("QuitApplication");      //必须调用“QuitApplication”，科大讯飞推送集成了返回键的对话框提示
                }
            }
        }
    }
}
