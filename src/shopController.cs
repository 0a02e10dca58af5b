/*
 * Runs a shop screen made of tabs and detail popups. Start shows the first tab, btnShopSelect
 * switches tabs, and the other public methods open or close one popup by index. Awake stores the
 * instance in the static SC field so other code can reach it.
 */
using UnityEngine;

public class shopController : MonoBehaviour
{
    public static shopController SC;

    public GameObject[] shop;

    /// <summary>
    /// Indexed with the same i as shop in Start and btnShopSelect, so it must be at least as long
    /// as shop. At each index only one of btnShop and btnShopSelected is active.
    /// </summary>
    public GameObject[] btnShop;
    public GameObject[] btnShopSelected;
    public GameObject[] detailPet;
    public GameObject[] detailItem;
    public GameObject[] detailCombo;
    public GameObject detailGold;
    public GameObject detailStamina;
    public string[] Pet;

    private void Awake()
    {
        SC = this;
    }
    private void Start()
    {
        for (int i = 0; i < shop.Length; i++)
        {
            
            if(i == 0)
            {
                shop[i].SetActive(true);
                btnShop[i].SetActive(false);
                btnShopSelected[i].SetActive(true);
            }
            else
            {
                shop[i].SetActive(false);
                btnShop[i].SetActive(true);
                btnShopSelected[i].SetActive(false);
            }
        }
    }

    public void btnShopSelect(int index)
    {
        for (int i = 0; i < shop.Length; i++)
        {

            if (i == index)
            {
                shop[i].SetActive(true);
                btnShop[i].SetActive(false);
                btnShopSelected[i].SetActive(true);
            }
            else
            {
                shop[i].SetActive(false);
                btnShop[i].SetActive(true);
                btnShopSelected[i].SetActive(false);
            }
        }
    }

    public void btn_detailPet(int index)
    {
        // Pet holds PlayerPrefs keys. The popup opens only while the stored value is 0, which is
        // also what GetInt returns for a missing key.
        if (PlayerPrefs.GetInt(Pet[index]) == 0)
        {
            detailPet[index].SetActive(true);
        }
    }
    public void btnXPet(int index)
    {
        Debug.Log(index);
        detailPet[index].SetActive(false);
    }
    public void btn_detailItem(int index)
    {
        detailItem[index].SetActive(true);
    }
    public void btnXItem(int index)
    {
        detailItem[index].SetActive(false);
    }

    public void btn_detailCombo(int index)
    {
        detailCombo[index].SetActive(true);
    }
    public void btn_detailCombo2()
    {
        detailCombo[0].SetActive(true);
    }
    public void btnXCombo(int index)
    {
        detailCombo[index].SetActive(false);
    }

    public void btndetailGold()
    {
        detailGold.SetActive(true);
    }
    public void btndetailStamina()
    {
        detailStamina.SetActive(true);
    }
    public void xgoldStam()
    {
        // If the gold popup is not active in the hierarchy, the stamina popup is closed instead.
        if (detailGold.activeInHierarchy)
        {
            detailGold.SetActive(false);
        }
        else
        {
            detailStamina.SetActive(false);
        }
    }
}
