/*
 * Subclasses DecalProjectorComponent without adding any members, so all of its behavior comes from
 * the base class.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_DecalProjector : DecalProjectorComponent {

}
