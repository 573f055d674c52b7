/*
 * Runs in-app purchases through Unity Purchasing from one persistent instance. A purchase request
 * records the product ID and starts initialization if needed. It then either buys at once or shows
 * a waiting canvas while a coroutine polls twice a second and Update counts a 7-second real-time
 * timeout. If initialization has not finished by the timeout, or it fails, a try-again canvas
 * replaces the waiting one and is removed later. A completed purchase saves the PlayerPrefs flag
 * "givePurchaseReward" for other code to read.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;

[System.Serializable]
public class MyIAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Both references are set together in OnInitialized; isInitialized treats the store as ready
    /// only when both are non-null.
    /// </summary>
    private IStoreController controller;
    private IExtensionProvider extensions;
    /// <summary>
    /// Set just before InitiatePurchase and cleared by ProcessPurchase or OnPurchaseFailed, so only
    /// one purchase runs at a time.
    /// </summary>
    private bool m_PurchaseInProgress;

    [HideInInspector]
    public static MyIAPManager _instance;
    public GameObject canvasPrefab;
    /// <summary>
    /// can is the waiting canvas shown during initialization; tryAgainCan is the canvas shown after
    /// a failed wait.
    /// </summary>
    GameObject can, tryAgainCan;
    public GameObject tryAgain;
    /// <summary>
    /// Shared by both timers and reset only in PurchaseButtonClick, so the try-again timer
    /// continues from wherever the first timer stopped.
    /// </summary>
    float elapsed;
    bool startTimer, TimerForTryAgain;
    public static float deltaTime;
    private static float _lastframetime;

    /// <summary>
    /// Remembers the requested product so the purchase can run later, once initialization
    /// completes.
    /// </summary>
    string proID;

    // Use this for initialization

    private void Init()
    {
        // If we have already connected to Purchasing ...
        if (isInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct("remove_ads", ProductType.NonConsumable);
        // Continue adding the consumable product.
        builder.AddProduct("buy_cash", ProductType.Consumable);
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.

        UnityPurchasing.Initialize(this, builder);
    }


    void Awake()
    {

        // Seeds the real-time clock so the first Update delta is not measured from zero.
        _lastframetime = Time.realtimeSinceStartup;

        if (_instance == null)
        {
            _instance = this;
            // Keeps the first instance alive across scene loads; any later copy destroys its whole
            // GameObject.
            DontDestroyOnLoad(this);
        }

        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (startTimer)
        {
            // Uses realtimeSinceStartup instead of Time.deltaTime, so the timeout still advances
            // when Time.timeScale is zero.
            deltaTime = Time.realtimeSinceStartup - _lastframetime;
            _lastframetime = Time.realtimeSinceStartup;

            if (elapsed <= 7f)
            {
                elapsed += deltaTime;
                if (elapsed > 7f)
                {
                    // Clamps to exactly 7 so the failure branch below fires, and OnFailedFtn
                    // clears startTimer in both of its branches, so it runs only once.
                    elapsed = 7;
                }
            }

            if (elapsed >= 7f)
            {
                OnFailedFtn();
            }
        }
        else if (TimerForTryAgain)
        {
            deltaTime = Time.realtimeSinceStartup - _lastframetime;
            _lastframetime = Time.realtimeSinceStartup;
            // After a timeout, elapsed is already 7, so the try-again canvas stays for about 2
            // more seconds (7 to 9).
            if (elapsed <= 9f)
            {
                elapsed += deltaTime;
                if (elapsed > 9f)
                {
                    elapsed = 9;
                }
            }
            if (elapsed >= 9f)
            {
                destroyTry();
            }
        }
    }

    //called by unity3d when completed Unity Purchasing is initialized
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
        print("initialization Success: PASS");
        if (can != null)
        {
            Destroy(can);
        }
        // Stopping by name works because the coroutine was started with the string "check".
        StopCoroutine("check");
        purchase(proID);
        startTimer = false;
        TimerForTryAgain = false;
    }

    //called by unity3d when initialize failed
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        print("initialization failed: " + error);
        OnFailedFtn();
    }

    //called when purchase is successfully performed
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {

        print("complete purchase");
        m_PurchaseInProgress = false;

        // Saved before returning Complete, so the flag persists even though the store then
        // finishes the transaction; every product ID sets the same flag.
        PlayerPrefs.SetString("givePurchaseReward", "true");
        PlayerPrefs.Save();

        return PurchaseProcessingResult.Complete;
    }

    //called when purchase failed occurred
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        // Clearing the flag lets a later button press start a new purchase.
        m_PurchaseInProgress = false;
    }

    // performs the corresponding productID's purchase
    public void PurchaseButtonClick(string productID)
    {
        TimerForTryAgain = false;
        proID = productID;
        // The timers measure real time from this moment, and elapsed is reset so each request gets
        // a full 7 seconds.
        _lastframetime = Time.realtimeSinceStartup;// forcing to read physical time rather then dt of game
        elapsed = 0;

        // Returns at once if already initialized; otherwise initialization starts asynchronously
        // and ends in OnInitialized or OnInitializeFailed.
        Init();
        if (isInitialized())
        {

            purchase(productID);
            StopCoroutine("check");

        }
        else
        {
            startTimer = true;
            can = Instantiate(canvasPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // Polls for readiness in parallel with the Update timeout; whichever sees
            // initialization first triggers the purchase.
            StartCoroutine("check");

        }
    }

    /// <summary>
    /// Reached from the Update timeout or from OnInitializeFailed; the else branch covers
    /// initialization that has just finished, so the purchase still goes ahead.
    /// </summary>
    void OnFailedFtn()
    {
        if (!isInitialized())
        {
            print("inside on failed");
            StopCoroutine("check");
            if (can != null)
            {
                Destroy(can);
            }
            tryAgainCan = Instantiate(tryAgain, Vector3.zero, Quaternion.identity) as GameObject;
            startTimer = false;
            TimerForTryAgain = true;
        }
        else
        {
            if (can != null)
            {
                Destroy(can);
            }
            StopCoroutine("check");
            purchase(proID);
            startTimer = false;
            TimerForTryAgain = false;
        }
    }

    void destroyTry()
    {
        TimerForTryAgain = false;
        if (tryAgainCan != null)
        {
            Destroy(tryAgainCan);
        }

    }

    /// <summary>
    /// Checks every 0.5 seconds and, once ready, performs the same cleanup and purchase as
    /// OnInitialized.
    /// </summary>
    IEnumerator check()
    {
        while (true)
        {
            if (isInitialized())
            {

                if (can != null)
                {
                    Destroy(can);
                }
                StopCoroutine("check");
                purchase(proID);
                startTimer = false;
                TimerForTryAgain = false;


            }

            yield return new WaitForSeconds(0.5f);
        }
    }
    public bool isInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return controller != null && extensions != null;
    }

    /// <summary>
    /// Does nothing when the store is not initialized; callers rely on OnInitialized, check or
    /// OnFailedFtn to retry with proID.
    /// </summary>
    void purchase(string productID)
    {
        if (isInitialized())
        {
            if (can != null)
            {
                Destroy(can);
            }

            // If we are mid-purchasing, don't process another in parallel.
            if (m_PurchaseInProgress)
            {
                Debug.Log("Please wait, purchase in progress");
                return;
            }

            if (controller == null)
            {
                Debug.LogError("Purchasing is not initialized");
                return;
            }

            // A product missing from the store's product list, for example after a partial
            // initialization, is logged and no purchase starts.
            if (controller.products.WithID(productID) == null)
            {
                // The product ID was not in store metadata. This could be caused by a failed initialization.
                Debug.LogError("No product has id " + productID);
                return;
            }

            // Otherwise the product is legit.
            // Begin to purchase the known product ID from the store. 

            m_PurchaseInProgress = true;
            controller.InitiatePurchase(controller.products.WithID(productID));
        }
    }
}
