/*
 * Shrinks both pet objects to 0.35 scale. On enable, and on each UpdateCoin event, it shows each
 * pet by its GameConfig ownership flag and passes the same flags to ShopInGame.
 */
using GameTool;
using System;
using UnityEngine;

public class SelectPet : MonoBehaviour
{

    [SerializeField]
    private GameObject PetF;
    [SerializeField]
    private GameObject PetI;

    private Action<Component, object> onUpdateCoin;

    private void Awake()
    {
        PetF.transform.localScale = new Vector3(0.35f, 0.35f, 0);
        PetI.transform.localScale = new Vector3(0.35f, 0.35f, 0);
    }


    private void OnEnable()
    {
        // The delegate is created once, so OnDisable removes the same instance that OnEnable
        // registered.
        if (onUpdateCoin == null)
            onUpdateCoin = (sender, param) => ActivePet();
        this.RegisterListener(EventID.UpdateCoin, onUpdateCoin);


        ActivePet();
    }


    private void OnDisable()
    {
        this.RemoveListener(EventID.UpdateCoin, onUpdateCoin);
    }

    public void ActivePet()
    {
        PetF.SetActive(GameConfig.HasPetF);
        PetI.SetActive(GameConfig.HasPetI);
        SingletonMonoBehaviour<ShopInGame>.Instance.ActiveSelectPetF(GameConfig.HasPetF);
        SingletonMonoBehaviour<ShopInGame>.Instance.ActiveSelectPetI(GameConfig.HasPetI);
    }

}
