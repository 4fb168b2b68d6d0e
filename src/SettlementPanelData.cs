/*
 * Data passed to a settlement panel: a reward amount and a win flag.
 */
using UnityEngine;

public class SettlementPanelData:BaseUIData
{
    public int rewarnum;
    public bool Iswin;
}
