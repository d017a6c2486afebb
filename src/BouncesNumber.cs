/*
 * Pickup that, when the player touches it, adds one stored bounce through GameManager, places a
 * pooled explosion effect at its spot, plays the item sound and goes back to the pool.
 */
using UnityEngine;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.SingletonFrameWork;

public class BouncesNumber : ItemBase
{

    protected override void Start()
    {
        base.Start();
        // randomIndex runs from 1 to 100, so about one in five of these items gets the extra
        // effect attached as a child.
        if (randomIndex <= 20)
        {
            Instantiate(SingletonBase<GameManager>.Instance.GetFXBouncesNumber, transform);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "BouncesNumber")
        {
            return;
        }
        if (collision.gameObject.tag == "Player")
        {
            SingletonBase<GameManager>.Instance.BouncesNumbers++;
            GameObject expBouncesNumber = BRIVATIAPool.ShowGameObjectToName("ExpBouncesNumber", GlobalData.Exps);
            if (expBouncesNumber != null)
            {
                expBouncesNumber.transform.position = transform.position;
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
