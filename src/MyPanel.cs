/*
 * Bare panel loaded from the MyPanel prefab, with no behaviour added.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyPanel : BaseUI
{
    public override string UIPrefabName => nameof(MyPanel);

    public override string UIDescribe => string.Empty;
}
