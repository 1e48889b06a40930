/*
 * Sells one named item for coins. Awake hides CoinBuyingUI when PlayerPrefs already marks itemName
 * as Purchased, and Start writes BuyingAmount into a TextMesh or UI Text. BuyingItemClick asks
 * CoinSystem to deduct the price, or spawns the GoldDailouge prefab when coins fall short. While
 * enabled it listens to CoinSystem.OnDecreaseAmount, which fires after any purchase, and rechecks
 * its own item so the UI hides once this item is bought.
 */
using UnityEngine;
using UnityEngine.UI;


public class CoinBuyer : MonoBehaviour
{
    public string itemName;

    public int BuyingAmount;

    [SerializeField] GameObject TextObject;

    [SerializeField] GameObject CoinBuyingUI;

 

    bool isLog = GameManager.Instance.islog;

    private void OnEnable()
    {
        CoinSystem.OnDecreaseAmount += CoinSystem_OnDecreaseAmount;
    }

    private void CoinSystem_OnDecreaseAmount()
    {
        // Every buyer hears every purchase, so each one rechecks its own key; buyers whose item is
        // still unbought only log and keep their UI.
        if(PlayerPrefs.GetString(itemName,"sellitem")== "Purchased")
        {
            CoinBuyingUI.SetActive(false);

            if(isLog)
            Debug.Log("Change Effect from buyer at decrease ");
        }
        else
        {
            if (isLog)
                Debug.Log(itemName + " Item is not purchased ");
        }
       

    }

    private void OnDisable()
    {
        CoinSystem.OnDecreaseAmount -= CoinSystem_OnDecreaseAmount;
    }
    private void Awake()
    {
        if(PlayerPrefs.GetString(itemName, "sellitem") == "Purchased")
        {
            CoinBuyingUI.SetActive(false);
        }
        else
        {
            CoinBuyingUI.SetActive(true);
        }
    }
    void DisplayCoinsOnObject()
    {
        // TextMesh is tried before UI Text; with neither component on TextObject the price is not
        // shown.
        if (TextObject.GetComponent<TextMesh>())
        {
            TextObject.GetComponent<TextMesh>().text = BuyingAmount.ToString();

        }
        else if (TextObject.GetComponent<Text>())
        {
            TextObject.GetComponent<Text>().text = BuyingAmount.ToString();
        }

    }

    public void BuyingItemClick()
    {
      
        // The TotalCoins field must be fresh; it is refreshed by GetCoin, IncreaseCoin and
        // DecreaseInAmount.
        if(CoinSystem.TotalCoins>= BuyingAmount)
        {
            CoinSystem.DecreaseInAmount(BuyingAmount,itemName);

        }
        else
        {
            Instantiate(Resources.Load("GoldDailouge") as GameObject);
            if (isLog)
                Debug.Log("You have less coin " + (CoinSystem.TotalCoins - BuyingAmount).ToString());

        }


    }
    void Start()
    {
        DisplayCoinsOnObject();

    }

  
    void Update()
    {
        
    }
}
