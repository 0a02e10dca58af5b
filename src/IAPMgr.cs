/*
 * Registers a set of product IDs with Unity IAP and routes its callbacks. BuyProductID passes a
 * purchase request to the store controller. Each purchase the store reports is handed to
 * OnProcessPurchase subscribers and then marked complete. The controller and extension provider
 * stay null until OnInitialized, so buying or restoring before that only logs a failure.
 * Initialisation also posts UpdateCoin so EventDispatcher listeners refresh.
 */
using System;
using System.Collections.Generic;
using GameTool;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Store listener: registers the products named in GameConfig and REMOVEads, starts purchases and
/// hands each completed purchase to OnProcessPurchase.
/// </summary>
public class IAPMgr : SingletonMonoBehaviour<IAPMgr>, IStoreListener
{
    public static event Action<PurchaseEventArgs> OnProcessPurchase;

    private IStoreController storeController;
    private IExtensionProvider storeExtensionProvider;

    private void Start()
    {
        // Initialises only while no controller is held.
        if (storeController == null)
            InitializePurchasing();
    }

    private void InitializePurchasing()
    {
        // The HashSet merges duplicates, so an ID listed both in GameConfig and in a REMOVEads
        // list reaches the builder once.
        var ids = new HashSet<string>(GameConfig.IAPGOLD);
        ids.UnionWith(GameConfig.IAPACK);
        ids.UnionWith(new[] { GameConfig.IAPREMOVEAD, GameConfig.InfiniteStamina, REMOVEads.removeAds, REMOVEads.removeAdsSale,
            REMOVEads.UnlockHalloweenMap, REMOVEads.UnlockNoelMap, REMOVEads.UnlockNoelMapSale, REMOVEads.UnlockValentineMap });
        // Passing true also searches inactive objects, so a hidden shop panel still adds its
        // lists; null lists are skipped.
        var shop = FindObjectOfType<REMOVEads>(true);
        if (shop != null)
        {
            foreach (var list in new[] { shop.BuyPet, shop.BuyItemSkip, shop.BuyPack, shop.BuyGold })
                if (list != null)
                    ids.UnionWith(list);
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (var id in ids)
            builder.AddProduct(id, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The store's products, or null until the store is initialised.
    /// </summary>
    public Product[] GetProducts()
    {
        return storeController == null ? null : storeController.products.all;
    }

    public void BuyProductID(string productId)
    {
        // Fails both before initialisation and for an ID that was never registered, since WithID
        // then gives null.
        if (storeController == null || storeController.products.WithID(productId) == null)
        {
            Debug.Log("BuyProductID FAIL: " + productId + " is not available");
            return;
        }
        storeController.InitiatePurchase(productId);
    }

    public void RestorePurchases()
    {
        if (storeExtensionProvider == null)
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        storeExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("RestorePurchases: " + result));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensionProvider = extensions;
        // The shop shows the store's prices from now on.
        this.PostEvent(EventID.UpdateCoin);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log("ProcessPurchase: " + args.purchasedProduct.definition.id);
        // With no subscribers nothing is granted, yet the purchase is still returned as Complete.
        OnProcessPurchase?.Invoke(args);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: " + failureReason);
    }
}
