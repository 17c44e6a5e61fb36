/*
 * Keeps item and life counts in GPrefs, keyed by the item id string passed to each helper. Item
 * writes go through a read-modify-write on the stored value. Life additions are capped at five.
 */
using System;
using UnityEngine;

public class BoosterStore : MonoBehaviour
{
    public static bool isFromLevelSelectedWindow = false;
    public static bool isFromLevellistWindow = false;
    public static bool buyMovesFromLevellistWindow = false;
    public static bool buyMovesFromGameOverWindow = false;

    public static int GetItemBalance(string itemId)
    {
        int balance = 0;

        // Both branches read the key with a default of 0, so "Free Moves" is read like any other
        // item.
        if (!itemId.Equals("Free Moves"))
        {
            balance = GPrefs.GetInt(itemId, balance);
        }
        else
            balance = GPrefs.GetInt(itemId, balance);

        return balance;
    }

    /// <summary>
    /// Adds to the stored amount rather than replacing it, so the default of 0 leaves the balance
    /// unchanged.
    /// </summary>
    public static void SetItemBalance(string itemId, int itemBalance = 0)
    {
        GPrefs.SetInt(itemId, GPrefs.GetInt(itemId, 0) + itemBalance);
    }

    /// <summary>
    /// Subtracts from the balance read via GetItemBalance, with no floor applied.
    /// </summary>
    public static void TakeItem(string itemId, int amount)
    {
        int itemBalance = GetItemBalance(itemId);
        GPrefs.SetInt(itemId, itemBalance - amount);
    }

    public static int GetLivesBalance(string itemId)
    {
        // With nothing stored yet, the default lives come from UIServer.main.
        return GPrefs.GetInt(itemId, UIServer.main.userDefaultLives);
    }

    public static void SetLivesBalance(string itemId, int livesBalance)
    {
        GPrefs.SetInt(itemId, livesBalance);
    }

    public static void AddLives(string itemId, int lives = 1)
    {
        GLog.Log("Add Lives...");
        int livesBalance = GetLivesBalance(itemId);
        int newBalance = livesBalance + lives;
        // Caps the total, so 4 lives plus 3 stores 5; SetLivesBalance applies no cap.
        if (newBalance > 5)
            newBalance = 5;
        GPrefs.SetInt(itemId, newBalance);
    }
}
