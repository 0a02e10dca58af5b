/*
 * Serializable promo-game data: a list wrapper of entries, each with a name, three link strings
 * and a feature flag.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MoregameInfors
{
    public List<MoregameInfor> Moregames = new List<MoregameInfor>();
}

[Serializable]
public class MoregameInfor
{
    public string GameName;
    public string IconLink;
    public string GameLink;
    public string FullLink;
    public bool Feature;
}
