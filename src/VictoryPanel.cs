/*
 * Panel component holding Inspector references to a reward button and a button group.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VictoryPanel : MonoBehaviour
{
    [SerializeField] GameObject rewardButton;
    [SerializeField] GameObject buttons;

    private void OnEnable()
    {
    }
}
