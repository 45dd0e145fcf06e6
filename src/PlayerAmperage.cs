/*
 * Has no members; CharacterStockController holds instances per body type.
 */
using UnityEngine;

public class PlayerAmperage : MonoBehaviour {
}
