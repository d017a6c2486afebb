/*
 * Holds a shared static name used for the AssetBundle manifest.
 */
using UnityEngine;

namespace FENLETRA.AssetBundleFrameWork.SimpleAB.Tools
{
    public class ABDefine
    {
        public static string ASSETBUNDLE_MANIFEST = "AssetBundleManifest";
    }
}
