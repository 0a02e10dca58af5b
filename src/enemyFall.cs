/*
 * Destroys the linked enemy when anything without a CoinItem enters this trigger while the enemy's
 * TriggerEF reports fall.
 */
using UnityEngine;

public class enemyFall : MonoBehaviour
{

    public GameObject enemy;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag != null)
        {
            if (enemy.GetComponent<TriggerEF>().fall && other.GetComponent<CoinItem>() == null)
            {
                Destroy(enemy);
            }
        }

    }
}
