using UnityEngine;

/// <summary>
/// 可移动对象的标记：道具碰到带有它的对象时不会消失
/// </summary>
public class MoveGameObject : MonoBehaviour
{
}
