/*
 * Keeps a best value per PlayerPrefs key and always writes it back, even when unchanged. With
 * isMax true, a saved 12 and a new 9 give 12, while a new 15 replaces it; with no saved key, the
 * new value is stored.
 */
using UnityEngine;

namespace FENLETRA.SaveFrameWork
{
    public static class SaveTools
    {
        /// <summary>
        /// 本地保存的记录：isMax为真时留较大的值，否则留较小的值，保存后返回
        /// </summary>
        /// <param name="value">这次的值</param>
        /// <param name="key">保存的键</param>
        /// <param name="isMax">是否保留最大值</param>
        public static float LocalFloatData(float value, string key, bool isMax)
        {
            if (PlayerPrefs.HasKey(key))
            {
                float saved = PlayerPrefs.GetFloat(key);
                if (isMax ? saved > value : saved < value)
                {
                    value = saved;
                }
            }
            PlayerPrefs.SetFloat(key, value);
            return value;
        }
    }
}
