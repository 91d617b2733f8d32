/*
 * A click on this object's collider tells the shared waiter to return the drink it holds.
 */
using UnityEngine;

public class PayWine : MonoBehaviour {
    void OnMouseDown() {
        WaiterController.Waiter.TraRuou();
    }
}
