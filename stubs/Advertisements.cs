// 替身（stand-in）：Unity Ads（UnityEngine.Advertisements）。没有广告网络：Initialize 之后游戏提到过的
// 每个广告位都就绪，Show 一个就绪的广告位就算看完；Initialize 之前 Show 则失败。
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        private static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        private static readonly List<string> placements = new List<string>();
        private static bool initialized;

        internal static void Reset()
        {
            listeners.Clear();
            placements.Clear();
            initialized = false;
        }

        /// <summary>
        /// 与 SDK 一样，监听者一直收到消息，直到用 RemoveListener 移除（哪怕它已随场景销毁）
        /// </summary>
        private static IUnityAdsListener[] Listeners => listeners.ToArray();

        public static void AddListener(IUnityAdsListener listener)
        {
            listeners.Add(listener);
        }

        public static void RemoveListener(IUnityAdsListener listener)
        {
            listeners.Remove(listener);
        }

        public static void Initialize(string gameId, bool testMode)
        {
            // Ready callbacks fire immediately inside Initialize, whereas the SDK initializes
            // asynchronously and reports later.
            initialized = true;
            foreach (string placementId in placements.ToArray())
            {
                foreach (IUnityAdsListener l in Listeners)
                {
                    l.OnUnityAdsReady(placementId);
                }
            }
        }

        public static bool IsReady(string placementId)
        {
            if (!placements.Contains(placementId))
            {
                placements.Add(placementId);
            }
            return initialized;
        }

        public static void Show(string placementId)
        {
            // Start and finish reach listeners synchronously inside this call; the SDK shows the
            // ad and reports both afterwards.
            bool ready = IsReady(placementId);
            foreach (IUnityAdsListener l in Listeners)
            {
                if (ready)
                {
                    l.OnUnityAdsDidStart(placementId);
                }
                l.OnUnityAdsDidFinish(placementId, ready ? ShowResult.Finished : ShowResult.Failed);
            }
        }
    }
}
