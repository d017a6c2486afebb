// 替身（stand-in）：Standard Assets 的 UnityStandardAssets.Water.WaterBase，Displace 要求的空组件。
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour
    {
    }
}
