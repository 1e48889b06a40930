/*
 * Keeps the coin total in PlayerPrefs under "TotalCoin" and mirrors it in static fields for UI
 * code. IncreaseCoin records the old total and the added amount before saving, then raises
 * OnIncreaseAmount so listeners can read both. DecreaseInAmount deducts a price only when the
 * cached TotalCoins covers it, marks the item Purchased and raises OnDecreaseAmount.
 */
using UnityEngine;

public class CoinSystem
{
    public delegate void AmountDecreaseEvent();
    public static event AmountDecreaseEvent OnDecreaseAmount;
    public delegate void AmountIncreaseEvent();
    public static event AmountIncreaseEvent OnIncreaseAmount;

    static bool isLog = GameManager.Instance.islog;

  

    static  public int TotalCoins;

    static public int OldCoins;
    static public int AdditionCoin;

    static public  int GetCoin()
    {
        if (isLog)
            Debug.Log("Get coing from Get Coin Method ");
        // Refreshes the cached TotalCoins from storage; a missing key reads as 0.
        return TotalCoins = PlayerPrefs.GetInt("TotalCoin");
    }
   static public void IncreaseCoin(int addValue)
    {
        SetOldCoin(PlayerPrefs.GetInt("TotalCoin"));
       
        SetAdditionalCoin(addValue);

        // Example: a stored 500 with addValue 100 leaves OldCoins 500, AdditionCoin 100 and
        // TotalCoins 600.
        PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin")+ addValue);
        TotalCoins = PlayerPrefs.GetInt("TotalCoin");

        if (isLog)
            Debug.Log("Total coin "+ OldCoins + " : Add Value " + addValue);
        OnIncreaseAmount();
    }

    static void SetOldCoin(int coin)
    {
        OldCoins = coin;
    }
    static void SetAdditionalCoin(int coin)
    {
        AdditionCoin = coin;
    }
    static public int GetOldCoin()
    {
        if (isLog)
            Debug.Log("Get coing from Get old Coin Method ");
        return OldCoins;
    }

    static public int GetAdditionalCoin()
    {
        if (isLog)
            Debug.Log("Get coing from Get Additional Coin Method ");
        return AdditionCoin;

    }

    static public void DecreaseInAmount(int amount,string itemName)
    {
        // The check uses the cached TotalCoins, not the stored value.
        if(TotalCoins>= amount)
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - amount);
            
            TotalCoins = PlayerPrefs.GetInt("TotalCoin");
            if (isLog)
                Debug.Log("Congrats to new item. remaining coins is " + TotalCoins);

            // The item key is written only on success, and CoinBuyer reads this key to decide
            // whether to hide its buy UI.
            PlayerPrefs.SetString(itemName,"Purchased");

            OnDecreaseAmount();
        }
        else
        {
            if (isLog)
                Debug.Log("Sorry you have not enough money to buy this item.");
        }


    }
}
