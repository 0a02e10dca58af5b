/*
 * Its Create context-menu command instantiates one selectLevel prefab per number from start to end
 * inclusive, parented here at unit scale and initialised with that number.
 */
using UnityEngine;

public class CreateLevel : MonoBehaviour
{
    [SerializeField] selectLevel prefab;
    public int start;
    public int end;

    [ContextMenu("Create")]
    public void Create()
    {
        // Start 3 and end 5 give lv3, lv4 and lv5; a start above end gives none.
        for (int i = start; i <= end; i++)
        {
            var levelButton = Instantiate(prefab, Vector3.zero, Quaternion.identity);
            levelButton.transform.SetParent(transform);
            levelButton.transform.localScale = Vector3.one;
            levelButton.Init(i);
            levelButton.gameObject.name = "lv" + i;
        }
    }
}
