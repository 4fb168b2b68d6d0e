/*
 * Empty subclass of BaseGOPool, so all pooling behaviour comes from the base class.
 */
using UnityEngine;
public class WeaponPool : BaseGOPool
{
}
