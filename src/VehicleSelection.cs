/*
 * Runs the garage's car chooser. selectionCounter indexes the parallel arrays players, bikeDetail
 * and playerPrices, and the code handles indexes 0 to 2. Next and previous move the counter,
 * mirror it to "CarID", swap the visible car model and detail panel, and show Select or Buy. In
 * "Car<index>", the value 3 marks a car as owned. Buying spends the stored TotalMoney; selecting
 * stores the choice and opens level selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class VehicleSelection : MonoBehaviour {

    public GameObject[] players;
    public GameObject buyButtons;
    public GameObject selectButtons;
    /// <summary>
    /// Must have an entry for every index the counter reaches, matching players and bikeDetail.
    /// </summary>
    public int[] playerPrices;
    public GameObject playerSelectionEnvironment;
    public GameObject levelSelectPanel;
    public GameObject garagePanel;
    public GameObject next;
    public GameObject previous;
    public GameObject displayPriceTag;
    public GameObject[] bikeDetail;
    public Text displayCoins;
    public Text displayPrice;

    /// <summary>
    /// Starts at 0, the first car.
    /// </summary>
    private int selectionCounter;
    private int Totalmoney;

    void Awake()
    {   
        
    }
    void Start () {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("PlayerSelectionFirstTime") == 0)
        {
            // The first car is owned from the start, and the coin balance starts at 0.
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("TotalMoney", 0);
            PlayerPrefs.SetInt("PlayerSelectionFirstTime", 1);
        }

        previous.SetActive(false);
        levelSelectPanel.SetActive(false);

        // Only the first detail panel is turned on here; the others are not touched.
        bikeDetail[0].SetActive(true);

        displayCoins.text = PlayerPrefs.GetInt("TotalMoney").ToString();

        Time.timeScale = 1;

    }

    /// <summary>
    /// Checked every frame, so the previous button stays hidden whenever the first car is shown.
    /// </summary>
    void Update () {
        //No previous button on the first vehicle
        if (selectionCounter == 0)
        {
            selectionCounter = 0;
            previous.SetActive(false);
        }
    }

    public void nextButton()
    {
        selectionCounter += 1;
        // The counter is written to "CarID" and read straight back, so it keeps the incremented
        // value.
        PlayerPrefs.SetInt("CarID", selectionCounter);
        previous.SetActive(true);
        
             
            selectionCounter = PlayerPrefs.GetInt("CarID");
            // The counter does not change after the first pass, so each pass sets the same
            // objects.
            for (int i = 0; i < players.Length; i++)
            {
                //Wrap around past the last car
                if (selectionCounter > 2)
                {
                    selectionCounter = 0;
                }
                //If last car no need for next button
                if(selectionCounter == 2)
                {
                    next.SetActive(false);
                    players[selectionCounter - 1].SetActive(false);
                    players[selectionCounter].SetActive(true);
                    bikeDetail[selectionCounter - 1].SetActive(false);
                    bikeDetail[selectionCounter].SetActive(true);

                }
                //Enable next bike
                else
                {
                    players[selectionCounter - 1].SetActive(false);
                    players[selectionCounter].SetActive(true);
                    bikeDetail[selectionCounter - 1].SetActive(false);
                    bikeDetail[selectionCounter].SetActive(true);
                }

                //Enable buy or select button
                if (PlayerPrefs.GetInt("Car" + selectionCounter.ToString()) == 3)
                {
                    displayPriceTag.SetActive(false);
                    selectButtons.SetActive(true);
                    buyButtons.SetActive(false);

                }
                else
                {
                    displayPriceTag.SetActive(true);
                    displayPrice.text = playerPrices[selectionCounter].ToString();
                    selectButtons.SetActive(false);
                    buyButtons.SetActive(true);
                }
            }
        
    }

    public void previousButton()
    {
       
        selectionCounter -= 1;
        PlayerPrefs.SetInt("CarID", selectionCounter);

        selectionCounter = PlayerPrefs.GetInt("CarID");
        for (int i = 0; i < players.Length; i++)
        {
            //Stay on the first car
            if (selectionCounter < 0)
            {
                selectionCounter = 0;
            }
            //Enable previous Car
            else
            {
                // Moving back leaves the last car, so next is shown again. Example: from 2, car 2
                // is hidden and car 1 is shown.
                next.SetActive(true);
                players[selectionCounter + 1].SetActive(false);
                players[selectionCounter].SetActive(true);

                bikeDetail[selectionCounter + 1].SetActive(false);
                bikeDetail[selectionCounter].SetActive(true);
            }

            //Enable Select or Buy button
            if (PlayerPrefs.GetInt("Car" + selectionCounter.ToString()) == 3)
            {
                selectButtons.SetActive(true);
                buyButtons.SetActive(false);
                displayPriceTag.SetActive(false);
            }
            else
            {
                displayPriceTag.SetActive(true);
                displayPrice.text = playerPrices[selectionCounter].ToString();
                selectButtons.SetActive(false);
                buyButtons.SetActive(true);
            }
        }
     
    }
    public void selectButton()
    {
        // Stores the chosen index under "PlayerSelected", then swaps the garage for the level
        // panel.
        PlayerPrefs.SetInt("PlayerSelected", selectionCounter);

        levelSelectPanel.SetActive(true);
        garagePanel.SetActive(false);

    }

    public void buyButton()
    {
  
        // The balance is read from PlayerPrefs again, so coins added by IncreaseCoins count.
        // Example: price 1000 and balance 1500 marks the car as owned and leaves 500. If the price
        // is above the balance, nothing happens.
        Totalmoney = PlayerPrefs.GetInt("TotalMoney");
        
        if (playerPrices[selectionCounter] <= Totalmoney)
        {
           
            PlayerPrefs.SetInt("Car" + selectionCounter.ToString(),3);

            Totalmoney = Totalmoney - playerPrices[selectionCounter];
            PlayerPrefs.SetInt("TotalMoney", Totalmoney);
            displayCoins.text = Totalmoney.ToString();
            buyButtons.SetActive(false);
            selectButtons.SetActive(true);
        }
    }

    /// <summary>
    /// Called by the rewarded-ad callback; adds 500 to the stored balance and refreshes the
    /// display.
    /// </summary>
    public void IncreaseCoins()
    {
        Totalmoney = PlayerPrefs.GetInt("TotalMoney");
        Totalmoney = Totalmoney + 500;
        PlayerPrefs.SetInt("TotalMoney", Totalmoney);
        displayCoins.text = Totalmoney.ToString();
    }
}
