/*
 * Builds the endless track and fills it while the game runs. Each time the player moves about 100
 * units forward, or when PlayerController raises its event, a new road segment is placed further
 * along. Once ON_GAME_Start has been called, timed spawners add obstacles, coins and powerups
 * ahead of the player. They skip their work while the player is dead or the game is paused.
 * ON_GAME_END runs a timed ad sequence.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameController : MonoBehaviour {

    public delegate void GAMESTATE();
    public static GameController Static;
    //===< GAME EVENTS >===
    public static event GAMESTATE onGameStateChange;
    public static event EventHandler ShowADD;
    //=====================
    public GameObject[] obscales;
    public GameObject[] Powerups;
    public GameObject[] coins;

    public GameObject playerObj;
    public Transform playerTrans;
    public float lastPlayerPos;
    public float NewWayDistance;
    public GameObject[] NewWay;

    public bool isGamePaused;
    bool isLoadAds = false;

    public int CoinMultipler;
   
    void OnEnable()
    {
        // The most recently enabled controller becomes the shared instance other scripts reach.
        Static = this;
        ButtonScript.buttonEvent += ButtonEvents;
        PlayerController.CreateNewWay += CreateNewWay;
        // Defaults to 0 when the key has never been saved.
        CoinMultipler = PlayerPrefs.GetInt("2XMultiplier", 0);
    }

    void OnDisable()
    {
        // Stops the repeating spawners that ON_GAME_Start scheduled.
        CancelInvoke();
        ButtonScript.buttonEvent -= ButtonEvents;
        PlayerController.CreateNewWay -= CreateNewWay;
    }

    public void ON_GAME_Start()
    {
        // Obstacles and coins spawn at once and then every 5 seconds, while powerups first spawn
        // at 10 seconds and then every 35.
        InvokeRepeating("GenerateObscales", 0, 5);
        InvokeRepeating("PowerupGenerator", 10f, 35f);
        GoogleMobileAdsScript.HideBanner();
    }

     public void ON_GAME_END()
     {
         // The flag stays set for the whole sequence, about 8.2 seconds, so a second call in that
         // time does not start an overlapping one.
         if(!isLoadAds)
             StartCoroutine(LoadAds());
     }       

    IEnumerator LoadAds()
    {
        isLoadAds = true;
        GoogleMobileAdsScript.ShowBanner();
        yield return new WaitForSeconds(.2f);
        GoogleMobileAdsScript.ShowInterstitial();
        yield return new WaitForSeconds(4f);
        GoogleMobileAdsScript.CreateBanner();
        GoogleMobileAdsScript.RequestInterstitial();
        yield return new WaitForSeconds(4f);
        GoogleMobileAdsScript.ShowBanner();
        isLoadAds = false;

    }

    public int index = 0;
	// Use this for initialization
	void Start () {
        playerTrans = playerObj.transform;
        lastPlayerPos = playerTrans.position.z;
        FrameWorkRequirements();
	}

    int NewWayCount = 1;

	// Update is called once per frame
	void Update () {
        // The reference point is reset after each spawn. Starting from z 0, one segment appears
        // once the player passes z 99, and the next after a further 99 units.
        if (playerTrans.position.z - lastPlayerPos > 99) {
                CreateNewWay(null,null);           
            lastPlayerPos = playerTrans.position.z;
        }
	}

    void PowerupGenerator() {
        if (PlayerController.isPlayerDead || isGamePaused)
            return;
        // The integer Range excludes its upper bound, so x is only -1 or 0. The powerup appears
        // 150 units ahead of the player.
        Instantiate(Powerups[UnityEngine.Random.Range(0, Powerups.Length)] ,new Vector3(UnityEngine.Random.Range(-1,1), 1, playerObj.transform.position.z +150) , Quaternion.identity);
    }

    void GenerateObscales()
    {
        if (PlayerController.isPlayerDead || isGamePaused)
            return;

        // Obstacles sit on a fixed 70-unit grid counted by index (0, 70, 140…), not relative to
        // the player. Coins are placed 160 units ahead of the player.
        Instantiate(obscales[UnityEngine.Random.Range(0, obscales.Length)], new Vector3(0, 0, index * 70), Quaternion.identity);
        Instantiate(coins[UnityEngine.Random.Range(0, coins.Length)], new Vector3(0, .8f, playerObj.transform.position.z +160), Quaternion.identity);
        index++;
    }

    public void CreateNewWay(object obj, EventArgs args)
    {
        // Because the count starts at 1, the first segment lands at NewWayDistance and the second
        // at twice that.
        GameObject newWay = Instantiate(NewWay[UnityEngine.Random.Range(0, NewWay.Length)], new Vector3(0, 0, NewWayDistance * NewWayCount), Quaternion.identity) as GameObject;
        NewWayCount++;
        changeTex(newWay);
       
    }
   
    void ButtonEvents(string buttonName, ButtonScript.ButtonStates buttonState)
    {
        if (buttonState == ButtonScript.ButtonStates.pressedDown)
        {
        }
        else if(buttonState == ButtonScript.ButtonStates.pressedUp)    
        {
           
        }
    }
    

    void FrameWorkRequirements()
    {
        if (GameObject.FindGameObjectWithTag("uiCam") == null)
        {
        }
    }

    public Texture[] containerTextures;
    void changeTex(GameObject way)
    {
        // Only segments whose instantiated name contains "1" get new textures.
        if (!way.name.Contains("1"))
            return;
        
        Transform[] transforms = way.GetComponentsInChildren<Transform>();
        foreach (var item in transforms)
        {
            // Children without a renderer are skipped, so the name check below is only made on
            // rendered parts.
            if (item.renderer == null)
                continue;
            if (item.GetComponent<Renderer>().name.Contains("Container"))
            {
                // Each matching child draws its own random texture, so containers within one
                // segment can differ.
                item.renderer.material.mainTexture =
                    containerTextures[UnityEngine.Random.Range(0, containerTextures.Length)];
            }
        }
        return;
    }
   
}
