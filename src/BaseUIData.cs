/*
 * Empty base type for the data passed to a UI panel's Open.
 */
using UnityEngine;

public class BaseUIData
{
}
