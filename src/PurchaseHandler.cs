/*
 * A component with no members, linked from DataStorage.purchase_handler on the same object.
 */
using UnityEngine;

public class PurchaseHandler : MonoBehaviour {
}
