/*
 * Test panel for the game services layer: Start creates the single GameServices front with a
 * TestGameServices delegate whose callbacks do nothing. Each public method forwards one action to
 * the static API or loads the ads test scene.
 */
using Valratra.ThirdParties.GameServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PanelTestGameServices : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        TestGameServices gpgsTest = new TestGameServices();

        GameServices.InitGameServices(gpgsTest);
    }

    public void Authenticate()
    {
        GameServices.Authenticate();
    }

    public void SignOut()
    {
        GameServices.SignOut();
    }

    public void ShowAchievementsUI()
    {
        GameServices.ShowAchievementsUI();
    }

    public void ShowLeaderboardUI()
    {
        GameServices.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }

    public void GoToAdsScene()
    {
        SceneManager.LoadScene("TestAds");
    }
}

public class TestGameServices : GameServicesDelegate
{
    public void OnGameServicesAuthenticated(bool success)
    {
    }


    public void OnScoreLoaded(string score)
    {
    }
}
