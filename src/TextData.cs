/*
 * Writes GameConfig's gold and helper counts into three texts, on every enable and whenever
 * UpdateCoin is posted, and stops listening while disabled. GetInstance returns the last instance
 * to run Awake, else one found in the scene.
 */
using System;
using GameTool;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the gold and the fire and ice helper counts.
/// </summary>
public class TextData : MonoBehaviour
{
    private static TextData instance;

    public Text textGold;
    public Text textPetF;
    public Text textPetI;

    private Action<Component, object> onUpdateCoin;

    public static TextData GetInstance()
    {
        if (instance == null)
            instance = FindObjectOfType<TextData>();
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // The lambda is made once and kept so RemoveListener gets the same delegate that was
        // added; a fresh lambda would not be removed.
        if (onUpdateCoin == null)
            onUpdateCoin = (sender, param) => UpdateData();
        this.RegisterListener(EventID.UpdateCoin, onUpdateCoin);
        UpdateData();
    }

    private void OnDisable()
    {
        this.RemoveListener(EventID.UpdateCoin, onUpdateCoin);
    }

    public void UpdateData()
    {
        textGold.text = GameConfig.Gold.ToString();
        textPetF.text = GameConfig.PetF.ToString();
        textPetI.text = GameConfig.PetI.ToString();
    }
}
