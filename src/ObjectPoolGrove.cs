/*
 * Pool item type that adds nothing to ObjectPoolItem's behaviour.
 */
using UnityEngine;

public class ObjectPoolGrove : ObjectPoolItem
{
}
