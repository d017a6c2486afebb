using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;

public class AutoRecyclePool : MonoBehaviour
{
    public float recycleTime;
    private void Start()
    {
        // Runs once per Start, so the timer is set when the component first starts, not on each
        // reuse from the pool.
        Invoke("Recycle", recycleTime);
    }

    void Recycle()
    {
        BRIVATIAPool.HideGameObject(gameObject);
    }
}
