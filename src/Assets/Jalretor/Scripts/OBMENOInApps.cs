/*
 * Holds the configured SKU list and billing key, and turns a consumed purchase into a reward
 * stored in PlayerPrefs. Instance returns the scene's copy, found lazily on first use.
 */
using UnityEngine;


public class OBMENOInApps : MonoBehaviour
{
    public string[] allSkus;
    public string key;
    private static OBMENOInApps _instance;
    /// <summary>
    /// The first access searches the scene and caches the result. If no object has this component,
    /// it returns null and searches again on the next access.
    /// </summary>
    public static OBMENOInApps Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<OBMENOInApps>();
            }
            return _instance;
        }
    }

    void Start()
    {

    }
   
    /// <summary>
    /// Matches the product id against allSkus by position in an else-if chain, so the first equal
    /// entry wins and later entries are not compared. Each comparison indexes allSkus, so an id
    /// that matches none reaches index 11, and the array needs at least twelve entries for that.
    /// </summary>
    public void purchaseSucessEvent(GooglePurchase purchase)
    {
        print("Purchased successfully");
         // Index 0 stores the "NoAds" flag, index 1 unlocks the keys car1 to car10, and indexes 2
         // to 6 add coins.
         if (purchase.productId == allSkus[0])
        {
            
            PlayerPrefs.SetString("NoAds", "true");
         
        }
        else if(purchase.productId == allSkus[1])
        {
            PlayerPrefs.SetInt("car1", 1);
            PlayerPrefs.SetInt("car2", 1);
            PlayerPrefs.SetInt("car3", 1);
            PlayerPrefs.SetInt("car4", 1);
            PlayerPrefs.SetInt("car5", 1);
            PlayerPrefs.SetInt("car6", 1);
            PlayerPrefs.SetInt("car7", 1);
            PlayerPrefs.SetInt("car8", 1);
            PlayerPrefs.SetInt("car9", 1);
            PlayerPrefs.SetInt("car10", 1);

        }
        else if (purchase.productId == allSkus[2])
        {
            // GetInt gives 0 when no money is stored, so the first grant sets the total to 50000.
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 50000);
        }
        else if (purchase.productId == allSkus[3])
        {
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 100000);
        }
        else if (purchase.productId == allSkus[4])
        {
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 150000);
        }
        else if (purchase.productId == allSkus[5])
        {
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 200000);
        }
        else if (purchase.productId == allSkus[6])
        {
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 300000);
        }
        else if (purchase.productId == allSkus[7])
        {
           
        }
        else if (purchase.productId == allSkus[8])
        {

        }
        else if (purchase.productId == allSkus[9])
        {

        }
        else if (purchase.productId == allSkus[10])
        {

        }
        else if (purchase.productId == allSkus[11])
        {
        }
    }


}
