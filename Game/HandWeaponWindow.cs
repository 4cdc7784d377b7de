/*
 * Declares an empty window type that inherits all behaviour from TopBarRoot unchanged.
 */
using UnityEngine;

public class HandWeaponWindow : TopBarRoot {
}
