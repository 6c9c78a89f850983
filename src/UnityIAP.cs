/*
 * Unity IAP store listener: Start hides the remove-ads button if it was already bought and
 * initializes purchasing once, registering every idItem entry. BuyItem looks up a product by index
 * and starts the purchase. The store then calls ProcessPurchase, which grants the reward matched
 * by position in idItem and always reports completion. The controller and extension provider are
 * static, so they outlive this object and are shared by every instance.
 */
using UnityEngine; 
using UnityEngine.Purchasing;
using System; 

public class UnityIAP : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Both stay null until OnInitialized runs, and IsInitialized requires both.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public string[] idItem;
    public GameObject removeAdsButton;
    void Start()
    {
        if(DataScript.Instance.IsBuyRemoveAds())
        {

            removeAdsButton.SetActive(false);
        }
        // Because the controller is static, later instances skip initialization once the store has
        // answered.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < idItem.Length; i++)
        {
            // Every product, including remove-ads and unlock-all, is registered as Consumable.
            builder.AddProduct(idItem[i], ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyItem(int index)
    {
        SoundManager.Instance.MakeClickSound();
        // index must be within idItem; an out-of-range index throws before any purchase starts.
        BuyProductID(idItem[index]);
    }


    void BuyProductID(string productId)
    {
        // Shows the connection error but does not return, so the purchase is still attempted if
        // the store is initialized.
        if (GameService.Instance.CheckConnection() == false)
        {
            MenuScreenScript.Instance.ShowConnectError();
        }
        if (IsInitialized() == true)
        {
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                MenuScreenScript.Instance.ShowConnectError();
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            MenuScreenScript.Instance.ShowConnectError();
            // Retries initialization so a later tap can succeed; this tap is not queued.
            InitializePurchasing();
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // Storing these makes IsInitialized true and enables BuyProductID.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The order of idItem is the contract: 0 remove ads, 1 double coin, 2 unlock all, and 3 to
        // 7 coin packs of 2000, 5000, 15000, 40000 and 100000.
        if (String.Equals(args.purchasedProduct.definition.id, idItem[0], StringComparison.Ordinal))
        {
            DataScript.Instance.RemoveAds();
            AdmobManager.Instance.isRemoveAds = true;
            AdmobManager.Instance.HideBanner();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[1], StringComparison.Ordinal))
        {
            DataScript.Instance.BuyDoubleCoin();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[2], StringComparison.Ordinal))
        {
            DataScript.Instance.UnlockAll();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[3], StringComparison.Ordinal))
        {
            DataScript.Instance.AddCoin(2000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[4], StringComparison.Ordinal))
        {
            DataScript.Instance.AddCoin(5000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[5], StringComparison.Ordinal))
        {
            DataScript.Instance.AddCoin(15000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[6], StringComparison.Ordinal))
        {
            DataScript.Instance.AddCoin(40000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, idItem[7], StringComparison.Ordinal))
        {
            Debug.Log("50000");
            DataScript.Instance.AddCoin(100000);
        }
        else 
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        
        // Complete is returned even for unrecognized ids, so the store finishes every transaction
        // and does not redeliver it.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
