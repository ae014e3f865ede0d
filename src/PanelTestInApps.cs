/*
 * A Unity test panel that registers one non-consumable product, starts the in-app purchase layer
 * with a delegate that ignores every callback, buys that product on request and loads the TestAds
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Valratra.ThirdParties.InApps;

public class PanelTestInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
        TestInAppsDelegate delegateInApps = new TestInAppsDelegate();
        // This must run before InitInApps, because AddProduct creates the InApps instance and
        // InitInApps does nothing while it is null.
        InApps.AddProduct("com.valratra.games.zigzag.noads", InApps.InAppsType.NonConsumable);
        InApps.InitInApps(delegateInApps);
    }

    public void BuyInApp()
    {
        InApps.BuyProduct("com.valratra.games.zigzag.noads");
    }

    public void GoToAdsScene()
    {
        SceneManager.LoadScene("TestAds");
    }
}

public class TestInAppsDelegate : InAppsDelegate
{
    public void OnInitialized(bool success)
    {
    }

    public void OnPurchase(string productID, bool success)
    {
    }
}
