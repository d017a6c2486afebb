/*
 * Moves its object toward the point given to Run, covering 0.36 × deltaTime of the remaining gap
 * each frame, and destroys itself on meeting a wormhole, a medium boss or a large boss.
 */
using UnityEngine;

public class Track : MonoBehaviour
{
    Vector3 targetPos = Vector3.zero;
    void Update()
    {
        // Vector3.zero counts as no target, so Run(Vector3.zero) stops the movement.
        if (targetPos != Vector3.zero)
        {
            transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * 0.36f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "WormHole":
            case "MediumBoss":
            case "LargeBoss":
                Destroy(gameObject);
                break;
        }
    }

    public void Run(Vector3 pos)
    {
        targetPos = pos;
    }
}
