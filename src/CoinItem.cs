using UnityEngine;

/// <summary>
/// Marks a coin.
/// </summary>
public class CoinItem : MonoBehaviour
{
}
