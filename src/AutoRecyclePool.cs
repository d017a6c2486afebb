using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;

public class AutoRecyclePool : MonoBehaviour
{
    public float recycleTime;
    private void OnEnable()
    {
        // Runs on each show, so an effect reused from the pool is recycled again after its time.
        Invoke("Recycle", recycleTime);
    }

    void Recycle()
    {
        BRIVATIAPool.HideGameObject(gameObject);
    }
}
