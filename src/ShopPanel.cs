/*
 * Fills the shop's price labels from the store catalog, and fills them again whenever
 * EventID.UpdateCoin is posted. When IAPMgr has no product list, every assigned label gets the
 * same fixed free-get text instead of a price.
 */
using System;
using GameTool;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour {
    [SerializeField]
    private Text packIPrice;

    [SerializeField]
    private Text packFPrice;

    [SerializeField]
    private Text gold1Price;

    [SerializeField]
    private Text gold2Price;

    [SerializeField]
    private Text gold3Price;

    [SerializeField]
    private Text gold4Price;

    [SerializeField]
    private Text infiniteStamina;

    private Action<Component, object> onUpdateCoin;

    private void Awake() {
        UpdateData();
        // The lambda is kept in a field so that OnDestroy removes the very same delegate that was
        // registered.
        onUpdateCoin = (sender, param) => { UpdateData(); };
        this.RegisterListener(EventID.UpdateCoin, onUpdateCoin);
    }

    private void OnDestroy() {
        this.RemoveListener(EventID.UpdateCoin, onUpdateCoin);
    }

    private void UpdateData() {
        // A null product list takes this path, so the labels keep the fixed text until a later
        // refresh finds products.
        if (IAPMgr.Instance.GetProducts() == null) {
            if (packIPrice != null) {
                packIPrice.text = "免费获取";
            }

            if (packFPrice != null) {
                packFPrice.text = "免费获取";
            }

            if (gold1Price != null) {
                gold1Price.text = "免费获取";
            }

            if (gold2Price != null) {
                gold2Price.text = "免费获取";
            }

            if (gold3Price != null) {
                gold3Price.text = "免费获取";
            }
            if (gold4Price != null) {
                gold4Price.text = "免费获取";
            }

            if (infiniteStamina != null) {
                infiniteStamina.text = "免费获取";
            }
            return;
        }
        // Each product is compared by ordinal ID with the pack, gold and infinite-stamina IDs in
        // GameConfig. A match writes its localized price string, and a label with no matching
        // product keeps its previous text.
        foreach (var product in IAPMgr.Instance.GetProducts()) {
            if (String.Equals(product.definition.id, GameConfig.IAPACK[0], StringComparison.Ordinal)) {
                packIPrice.text = product.metadata.localizedPriceString;
            }
            if (String.Equals(product.definition.id, GameConfig.IAPACK[1], StringComparison.Ordinal)) {
                packFPrice.text = product.metadata.localizedPriceString;
            }

            if (String.Equals(product.definition.id, GameConfig.IAPGOLD[0], StringComparison.Ordinal)) {
                gold1Price.text = product.metadata.localizedPriceString;
            }
            if (String.Equals(product.definition.id, GameConfig.IAPGOLD[1], StringComparison.Ordinal)) {
                gold2Price.text = product.metadata.localizedPriceString;
            }
            if (String.Equals(product.definition.id, GameConfig.IAPGOLD[2], StringComparison.Ordinal)) {
                gold3Price.text = product.metadata.localizedPriceString;
            }
            if (String.Equals(product.definition.id, GameConfig.IAPGOLD[3], StringComparison.Ordinal)) {
                gold4Price.text = product.metadata.localizedPriceString;
            }

            if (String.Equals(product.definition.id, GameConfig.InfiniteStamina, StringComparison.Ordinal)) {
                infiniteStamina.text = product.metadata.localizedPriceString;
            }
        }
    }
}
