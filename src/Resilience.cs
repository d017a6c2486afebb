/*
 * Pickup that, on player contact, raises the player's fixedUpForce by one, resets the jump, places
 * its pooled explosion effect, plays the item sound and returns to the pool.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;

public class Resilience : ItemBase
{
    protected override void Start()
    {
        base.Start();
        // The values 1 to 15 out of 100 attach the effect.
        if (randomIndex <= 15)
        {
            Instantiate(SingletonBase<GameManager>.Instance.GetFXResilience, transform);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Other pickups tagged BouncesNumber or Chuangsheng are ignored. Anything else without
        // MoveGameObject sends this item back to the pool.
        if (collision.gameObject.tag == "BouncesNumber" || collision.gameObject.tag == "Chuangsheng")
        {
            return;
        }
        if (collision.gameObject.tag == "Player")
        {
            SingletonBase<PlayerController>.Instance.fixedUpForce++;
            SingletonBase<PlayerController>.Instance.ResetJump();
            GameObject expResilience = BRIVATIAPool.ShowGameObjectToName("ExpResilience", GlobalData.Exps);
            if (expResilience != null)
            {
                expResilience.transform.position = transform.position;
            }
            HideInit();
            BRIVATIAPool.HideGameObject(gameObject);
        }
        else if (collision.gameObject.GetComponent<MoveGameObject>() == null)
        {
            BRIVATIAPool.HideGameObject(gameObject);
        }
    }
}
