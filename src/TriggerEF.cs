using UnityEngine;

/// <summary>
/// Marks an enemy that may fall; enemyFall removes it only while fall is set.
/// </summary>
public class TriggerEF : MonoBehaviour
{
    public bool fall;
}
