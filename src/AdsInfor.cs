using System;

#region AdsInfor

/// <summary>
/// Serializable so Unity can store it, though it holds no fields.
/// </summary>
[Serializable]
public class AdsInfor
{
    public AdsInfor()
    {
    }
}

#endregion
