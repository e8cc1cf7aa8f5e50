/*
 * Adds 50000 coins through StoreManager.AddCoins when TP is called.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Events;
public class InApp : MonoBehaviour
{
    public void TP()
    {
        StoreManager.AddCoins(50000, true);
    }
}
