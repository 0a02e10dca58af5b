using System;

#region AdsInfor

/// <summary>
/// Serializable so Unity can store it. RemoveAdsSale offers ad removal at the sale price.
/// </summary>
[Serializable]
public class AdsInfor
{
    public bool RemoveAdsSale;

    public AdsInfor()
    {
    }
}

#endregion
