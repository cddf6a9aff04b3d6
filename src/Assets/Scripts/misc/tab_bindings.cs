/*
 * Tab with only the base hover behaviour and no click action.
 */
using UnityEngine;

public class tab_bindings : tab_base {
}
