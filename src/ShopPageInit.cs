/*
 * An empty ObjectBase subclass that the shop buttons reference.
 */
using UnityEngine;

public class ShopPageInit : ObjectBase {
}
