/*
 * Spawner that, each time frame time adds up to itemCreateInterval, takes an item named after
 * itemType from the pool, places it at a random point within maxRange of itself and initialises
 * it, stopping after maxItems attempts.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;

// 道具的类型枚举
public enum ItemType { BouncesNumber, Chuangsheng, Resilience };

public class CreateItem : MonoBehaviour
{
    public ItemType itemType;

    public float maxRange;

    // 道具的生成间隔时间
    public float itemCreateInterval;

    // 道具生成的最多数量
    public int maxItems;

    // 道具名字
    private string itemName = string.Empty;

    // 道具的生成时间记录
    private float itemCreateTime;
    // 道具数量记录
    private int itemNumber;
    private void Start()
    {
        itemNumber = maxItems;
    }

    void Update()
    {
        if (itemNumber <= 0)
            return;
        // The frame that spawns adds no deltaTime, so the timer restarts from zero. A maxItems of
        // 0 or less spawns nothing.
        if (itemCreateTime >= itemCreateInterval)
        {
            CreateOneItem();
            itemCreateTime = 0f;
            // The count drops even when CreateOneItem got no item from the pool.
            itemNumber--;
        }
        else
        {
            itemCreateTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// 创建单个道具
    /// </summary>
    private void CreateOneItem()
    {
        // The enum member name is used as the pool name, so the ItemType members must match the
        // item names in the pool.
        itemName = itemType.ToString();
        GameObject item = BRIVATIAPool.ShowGameObjectToName(itemName, GlobalData.ItemPath);
        if (item == null)
            return;
        var pos = transform.position + ((Vector3)Random.insideUnitCircle * maxRange);
        item.transform.position = pos;
        item.GetComponent<ItemBase>().ShowInit();
    }
}
