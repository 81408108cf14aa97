/*
 * Runs the in-game HUD: a tabbed bag panel, the map, pause and save overlays, and a timed bonus
 * offer. Opening a panel sets Time.timeScale to 0 and closing it sets it back to 1. Because the
 * bonus countdown and the startup delay both use scaled time, they also stall while a panel is
 * open. Field x holds the current tab index and is shared by ChangeBtnLayer and CloseLayer. Scene
 * objects tagged Inventory and Player must exist when this starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class UIController : MonoBehaviour {

    public Animator anim;

    private PlayerController player;
    private CharacterSlot charSlot;
    private Transform playerPos;
    private InventoryController inventory;
    private int idLevel;

    public Sprite[] buttonSprites;
    public Image[] buttonImages;
    public GameObject closer;

    public GameObject SaveLock;
    public GameObject[] Layers;
    public GameObject[] Buttons;
    public Canvas mainPanel;
    public Image TimerImg;
    public GameObject TimerImgObj;
    public bool Timer;
    public int AmoCount;
    public Text countText;
    public GameObject[] Map;
    public int x;

    public Material terrainShader;
    public GameObject pauseLayer;
    
    void Start()
    {
        anim = GetComponent<Animator>();
        inventory = GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        StartCoroutine(StartBonus());
    }

    public void ChangeBtnLayer(int LayerId)
    {
        // The newly active tab button grows to 70 and shows its highlighted sprite at index
        // LayerId + 4. The previous one reverts to 60 and its plain sprite.
        Layers[x].SetActive(false);
        Buttons[x].GetComponent<RectTransform>().sizeDelta = new Vector2(60, 60);
        buttonImages[x].sprite = buttonSprites[x];
        Layers[LayerId].SetActive(true);
        Buttons[LayerId].GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        buttonImages[LayerId].sprite = buttonSprites[LayerId + 4];
        x = LayerId;
    }

    IEnumerator StartBonus()
    {
        // This delay runs on scaled time, so the three seconds do not pass while paused.
        yield return new WaitForSeconds(3);
        closer.SetActive(false);

        anim.SetBool("Bonus", true);
    }

    void Update()
    {
        if(Timer == true)
        {
            // Dividing by 30 empties a full bar in 30 seconds of unpaused time, after which the
            // TimeRdy trigger fires.
            TimerImg.fillAmount -= Time.deltaTime / 30;
            if (TimerImg.fillAmount <= 0)
            {
                anim.SetTrigger("TimeRdy");
                TimerImgObj.SetActive(false);
                Timer = false;
            }
        }
    }

    public void SaveBtn()
    {
        SaveLock.SetActive(true);
    }

    public void ResNo()
    {
        Application.LoadLevel(0);
    }

    public void YesBonus()
    {
        // Int ranges exclude the upper bound, so each pick is item 1, 2 or 3.
        int res1 = Random.Range(1, 4);
        int res2 = Random.Range(1, 4);

        // The bound is redrawn on each check, so the loop adds between 3 and 5 items.
        for (int i = 0; i < Random.Range(3, 6); i++)
        {
            inventory.AddItem(res1);
        }

        for (int f = 0; f < Random.Range(3, 6); f++)
        {
            // If the second pick duplicates the first, item 5 is added instead.
            if (res2 == res1)
            {
                inventory.AddItem(5);
            }
            else
                inventory.AddItem(res2);
        }

        anim.SetBool("Bonus", false);
        // Restarts the 30-second countdown, then shows the ad and pauses the game.
        Timer = true;
        TimerImg.fillAmount = 1;
        TimerImgObj.SetActive(true);
        Ads.ShowRewardedAd();
        PausePress();
    }

    public void TakeBonus()
    {
        anim.SetBool("Bonus", true);
    }

    public void NoBonus()
    {
        anim.SetBool("Bonus", false);
        Timer = true;
        TimerImg.fillAmount = 1;
        TimerImgObj.SetActive(true);
    }

    public void BagButton()
    {
        Time.timeScale = 0;
        mainPanel.enabled = true;

        // A count of zero or less leaves the previous count text in place.
        if (AmoCount > 0)
        {
            countText.text = AmoCount.ToString();
        }
        

        Input.multiTouchEnabled = false;
        // Opening the bag cancels any building placement in progress.
        if(player.building)
        {
            player.CancelButt();
            player.building = false;
        }
    }

    public void CloseLayer()
    {
        Time.timeScale = 1;
        // Resets to tab 0 exactly as ChangeBtnLayer(0) would, then refreshes the player's
        // inventory and resumes play.
        Layers[x].SetActive(false);
        Buttons[x].GetComponent<RectTransform>().sizeDelta = new Vector2(60, 60);
        buttonImages[x].sprite = buttonSprites[x];
        Layers[0].SetActive(true);
        Buttons[0].GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        buttonImages[0].sprite = buttonSprites[4];
        x = 0;
        PlayerController.Inst.addItemsInventory();
        mainPanel.enabled = false;
        Input.multiTouchEnabled = true;
    }

    public void MapButt()
    {
        Time.timeScale = 0;
        // The map page is chosen by the player's x position, split at 240. idLevel remembers the
        // choice so CloseMapButt hides the same page.
        if (playerPos.position.x > 240)
        {
            idLevel = 1;
            Map[idLevel].SetActive(true);
        }
        else
        {
            idLevel = 0;
            Map[idLevel].SetActive(true);
        }
    }

    public void CloseMapButt()
    {
        Time.timeScale = 1;
        Map[idLevel].SetActive(false);
    }

    public void MenuPress()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void PausePress()
    {
        player.CancelButt();
        Time.timeScale = 0;
        pauseLayer.SetActive(true);
    }

    public void ClosePress()
    {
        Time.timeScale = 1;
        SaveLock.SetActive(false);
        pauseLayer.SetActive(false);
    }

}
