/*
 * Runs the built example game as a separate dotnet process for each test, writing the player's
 * commands to its standard input and cutting its standard output into screens at each "--" line.
 * Each run gets a fresh HOME folder unless a test passes one, so saved state starts empty; passing
 * the same folder to two runs checks what survives a restart. Every run starts with seed 1, and
 * the exact scores and positions asserted below depend on that. The index of the screen a test
 * checks equals the number of commands before it, with waits and clicks counted alike.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZigZag.Tests
{
    /// <summary>
    /// Each job through the built host, the way a player drives it: typed commands in, screens
    /// out. Screen 0 is the one after start, screen i the one after the i-th command.
    /// </summary>
    public class HostTests
    {
        // With seed 1, a tap two seconds into the run crosses an obstacle: game over at 8 points.
        const string PlayAndHitObstacle = "wait 1\nclick Play\nwait 2\nclick TapArea\nwait 1\n";

        /// <summary>
        /// As HOME, the new empty folder gives the host an empty persistent data path, since
        /// Application builds that path from HOME.
        /// </summary>
        static string NewHome()
        {
            return Directory.CreateTempSubdirectory().FullName;
        }

        /// <summary>
        /// Closing standard input after every command is written lets the host reach the end of its
        /// input. Reading all output before WaitForExit keeps the host from blocking on a full
        /// output pipe.
        /// </summary>
        static string[] Run(string scene, string commands, string home = null)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            // The host dll is looked up beside the test assembly, and the scene name picks the
            // scene that opens first.
            foreach (string argument in new[] { Path.Combine(System.AppContext.BaseDirectory, "ZigZag.Example.dll"), scene, "--seed", "1" })
                start.ArgumentList.Add(argument);
            start.Environment["HOME"] = home ?? NewHome();
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write(commands);
                host.StandardInput.Close();
                string output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                // An index past the last screen throws IndexOutOfRangeException, which fails the
                // test just as a missing line would.
                return output.Split("--\n");
            }
        }

        [Fact]
        public void StartOpensTheMainMenuOnceTheThirdPartiesAreUp()
        {
            string screen = Run("ZigZag", "")[0];
            Assert.Contains("[games] signed in", screen);
            Assert.Contains("[ads] banner shown", screen);
            Assert.Contains("panel: PanelMainMenu", screen);
            Assert.Contains("SoundIcon: [SoundOn]", screen);
        }

        [Fact]
        public void PlayStartsARunWhoseTrackGrowsTileByTile()
        {
            // Screens 1, 2 and 3 follow wait 1, click Play and wait 5.
            string[] screens = Run("ZigZag", "wait 1\nclick Play\nwait 5\n");
            Assert.Contains("panel: PanelGame\n", screens[2]);
            Assert.Contains("Score: 0\nGems: 0\n", screens[2]);
            Assert.DoesNotContain("panel: PanelMainMenu", screens[2]);
            // Eight tiles are laid at the start: fifteen points take seven more.
            Assert.Contains("Score: 15\n", screens[3]);
            Assert.Contains("player: x 15.05 z 1.00", screens[3]);
        }

        [Fact]
        public void TapFlipsTheSideWithTheTapSound()
        {
            // Screens 4 and 6 follow the two taps, and screens 5 and 7 the half-second waits. From
            // screen 4 to screen 5 x rises by 1.5 and z falls by 1.5.
            string[] screens = Run("ZigZag", "wait 1\nclick Play\nwait 1\nclick TapArea\nwait 0.5\nclick TapArea\nwait 0.5\n");
            Assert.Contains("player: x 3.05 z 1.00", screens[3]);
            Assert.Contains("[sound] Tap", screens[4]);
            Assert.Contains("player: x 3.10 z 0.95", screens[4]);
            Assert.Contains("player: x 4.60 z -0.55", screens[5]);
            Assert.Contains("[sound] Tap", screens[6]);
            Assert.Contains("player: x 4.65 z -0.50", screens[6]);
        }

        [Fact]
        public void ScoreCountsTilesAndTheBestIsShownAtGameOver()
        {
            // Screen 3 comes two seconds after Play, at six points. The tap and one more second
            // end the run at 8, which is also the best because HOME starts empty.
            string[] screens = Run("ZigZag", PlayAndHitObstacle);
            Assert.Contains("Score: 6\n", screens[3]);
            Assert.Contains("player: x 6.05", screens[3]);
            Assert.Contains("GameOverScore: 8\nBestScore: 8\n", screens[5]);
        }

        [Fact]
        public void GemsAreCollectedCountedAndSaved()
        {
            string home = NewHome();
            // Play comes first here, so screen 2 follows the two-second wait. The second run
            // shares the home folder and finds the saved gem in the shop.
            string[] screens = Run("ZigZag", "click Play\nwait 2\n", home);
            Assert.Contains("[sound] GemObtained", screens[2]);
            Assert.Contains("Gems: 1\n", screens[2]);
            Assert.Contains("ShopGems: 1\n", Run("ZigZag", "click Shop\n", home)[1]);
        }

        [Fact]
        public void AnObstacleEndsTheRun()
        {
            string[] screens = Run("ZigZag", PlayAndHitObstacle);
            Assert.Contains("[sound] GameOver", screens[5]);
            Assert.Contains("panel: PanelGameOver\n", screens[5]);
            Assert.Contains("GameOverGems: 0\n", screens[5]);
            Assert.Contains("player: x 7.50 z -0.45", screens[5]);
        }

        [Fact]
        public void ARewardedVideoGivesGemsPerAd()
        {
            // The added commands make screens 6 to 10: Reward, Continue, two seconds, a tap and
            // two seconds. The video pays the 10 gems offered at game over, and the offer leaves
            // that screen.
            string[] screens = Run("ZigZag", PlayAndHitObstacle + "click Reward\nclick Continue\nwait 2\nclick TapArea\nwait 2\n");
            Assert.Contains("RewardGems: +10\n", screens[5]);
            Assert.Contains("[ads] rewarded video shown", screens[6]);
            Assert.Contains("GameOverGems: 10\n", screens[6]);
            Assert.DoesNotContain("RewardGems", screens[6]);
            // The next video was fetched: the second game over offers it again.
            Assert.Contains("panel: PanelGameOver", screens[10]);
            Assert.Contains("RewardGems: +10\n", screens[10]);
        }

        [Fact]
        public void ContinueGoesOnFromWhereTheRunEnded()
        {
            // Continue keeps the score of 8 and starts next to the game-over point at x 7.50 z
            // -0.45. One second later the score is 11, three points more.
            string[] screens = Run("ZigZag", PlayAndHitObstacle + "click Continue\nwait 1\n");
            Assert.Contains("panel: PanelGame\nScore: 8\n", screens[6]);
            Assert.Contains("player: x 7.55 z -0.50", screens[6]);
            Assert.Contains("Score: 11\n", screens[7]);
            Assert.Contains("player: x 10.55 z -1.00", screens[7]);
        }

        [Fact]
        public void MainMenuResetsTheTrackAndThePlayer()
        {
            // After MainMenu the player is back at the origin. Two seconds into the new run the
            // screen matches the first run's score of 6 at x 6.05.
            string[] screens = Run("ZigZag", PlayAndHitObstacle + "click MainMenu\nwait 1\nclick Play\nwait 2\n");
            Assert.Contains("panel: PanelMainMenu", screens[6]);
            Assert.Contains("player: x 0.00 z 0.00", screens[6]);
            Assert.Contains("Score: 0\n", screens[8]);
            Assert.Contains("Score: 6\n", screens[9]);
            Assert.Contains("player: x 6.05 z 1.00", screens[9]);
        }

        [Fact]
        public void ShopBrowsesBuysAndUsesHeroes()
        {
            // With no gems, screens 1 to 6 follow Shop, Left, Right, Right, Buy and Back. Screens
            // 7 to 11 are the obstacle run and 12 the reward of 10 gems. Screens 13 to 21 follow
            // MainMenu, Shop, Right, Buy, Left, Buy, Right, Back and the wait.
            string[] screens = Run("ZigZag", "click Shop\nclick Left\nclick Right\nclick Right\nclick Buy\nclick Back\n" + PlayAndHitObstacle
                + "click Reward\nclick MainMenu\nclick Shop\nclick Right\nclick Buy\nclick Left\nclick Buy\nclick Right\nclick Back\nwait 0.5\n");
            Assert.Contains("BuyLabel: IN USE #FFFFFF7F", screens[1]);
            Assert.Contains("hero: Runner", screens[1]);
            Assert.Contains("hero: Robot", screens[2]);
            Assert.Contains("Price: 15 #FF0000FF", screens[2]);
            Assert.Contains("PriceGem: [Gem]", screens[2]);
            Assert.Contains("BuyLabel: IN USE", screens[3]);
            Assert.Contains("Price: 5 #FF0000FF", screens[4]);
            Assert.Contains("[sound] Error", screens[5]);
            // With 10 gems the price of 5 has no colour after it, and buying the hero leaves 5
            // gems at screen 16.
            Assert.Contains("ShopGems: 10\nPrice: 5\n", screens[15]);
            Assert.Contains("ShopGems: 5\nBuyLabel: IN USE", screens[16]);
            // A hero that is owned but not in use offers USE, and pressing Buy on it makes it IN
            // USE.
            Assert.Contains("BuyLabel: USE\n", screens[17]);
            Assert.Contains("BuyLabel: IN USE", screens[18]);
            Assert.Contains("hero: Ninja", screens[19]);
            // Leaving the shop shows the hero in use again.
            Assert.Contains("hero: Runner", screens[21]);
        }

        [Fact]
        public void SoundTogglesAndTheIconFollows()
        {
            // The click that turns sound off prints no sound line, while the click that turns it
            // back on prints ButtonClick.
            string[] screens = Run("ZigZag", "click Sound\nclick Sound\n");
            Assert.Contains("SoundIcon: [SoundOff]", screens[1]);
            Assert.DoesNotContain("[sound]", screens[1]);
            Assert.Contains("[sound] ButtonClick", screens[2]);
            Assert.Contains("SoundIcon: [SoundOn]", screens[2]);
        }

        [Fact]
        public void LeaderboardAndAchievementsShowTheRuns()
        {
            // Screen 2 follows the 175-second wait, 6 the Leaderboard click, 7 to 12 the shop
            // visit with two purchases and 13 Achievements. The run ends at 526, past the 500
            // achievement unlocked during the wait.
            string[] screens = Run("ZigZag", "click Play\nwait 175\nclick TapArea\nwait 1\nclick MainMenu\nclick Leaderboard\nclick Shop\nclick Right\nclick Buy\nclick Right\nclick Buy\nclick Back\nclick Achievements\n");
            Assert.Contains("[games] achievement unlocked: YOUR_SCORE_500_ACHIEVEMENT_ID", screens[2]);
            Assert.Contains("[games] leaderboard YOUR_LEADERBOARD_ID: 526", screens[6]);
            Assert.Contains("[games] achievement unlocked: YOUR_ALL_CHARACTERS_ACHIEVEMENT_ID", screens[11]);
            Assert.Contains("[games] achievements: YOUR_SCORE_500_ACHIEVEMENT_ID, YOUR_ALL_CHARACTERS_ACHIEVEMENT_ID", screens[13]);
        }

        [Fact]
        public void NoAdsIsDeclinedByTheStoreAndTheBannerStays()
        {
            // The store's PaymentsAccepted switch is off in a separate process, so the payment is
            // declined and the banner stays.
            string screen = Run("ZigZag", "click NoAds\n")[1];
            Assert.Contains("[store] payment for com.valratra.games.zigzag.noads declined", screen);
            Assert.DoesNotContain("banner hidden", screen);
        }

        [Fact]
        public void SavedStateSurvivesARestart()
        {
            string home = NewHome();
            // The first run leaves 5 gems (the 10 from the reward less the hero bought for 5), a
            // best score of 8, sound off and the bought hero in use. The second run, on the same
            // home, must start from all of these.
            Run("ZigZag", PlayAndHitObstacle + "click Reward\nclick MainMenu\nclick Sound\nclick Shop\nclick Right\nclick Buy\n", home);
            string[] screens = Run("ZigZag", "click Shop\nclick Left\nclick Back\nclick Play\nwait 1.5\nclick TapArea\nwait 2\n", home);
            Assert.Contains("SoundIcon: [SoundOff]", screens[0]);
            Assert.Contains("ShopGems: 5\nBuyLabel: IN USE", screens[1]);
            Assert.Contains("BuyLabel: USE\n", screens[2]);
            // The tap at 1.5 seconds ends this run at 6 points, while the best of 8 comes from the
            // first run.
            Assert.Contains("GameOverScore: 6\nBestScore: 8\n", screens[7]);
        }

        [Fact]
        public void TestAdsShowsEachAdAndReachesTheOtherScreens()
        {
            string[] screens = Run("TestAds", "click ShowBanner\nclick HideBanner\nclick ShowIntersitial\nclick ShowRewarded\nclick GoToGameServicesScene\nclick GoToAdsScene\nclick GoToInAppsScene\n");
            Assert.Contains("Title: TestAds", screens[0]);
            Assert.Contains("[ads] banner shown", screens[1]);
            Assert.Contains("[ads] banner hidden", screens[2]);
            Assert.Contains("[ads] interstitial shown", screens[3]);
            Assert.Contains("[ads] rewarded video shown", screens[4]);
            Assert.Contains("Title: TestGameServices", screens[5]);
            Assert.Contains("Title: TestAds", screens[6]);
            Assert.Contains("Title: TestInApps", screens[7]);
        }

        [Fact]
        public void TestGameServicesSignsInAndOut()
        {
            // Showing achievements before Authenticate reports not signed in, and after SignOut
            // the leaderboard reports it again.
            string[] screens = Run("TestGameServices", "click ShowAchievementsUI\nclick Authenticate\nclick ShowAchievementsUI\nclick ShowLeaderboardUI\nclick SignOut\nclick ShowLeaderboardUI\nclick GoToAdsScene\n");
            Assert.Contains("[games] not signed in", screens[1]);
            Assert.Contains("[games] signed in", screens[2]);
            Assert.Contains("[games] achievements: none", screens[3]);
            Assert.Contains("[games] leaderboard YOUR_LEADERBOARD_ID: no score", screens[4]);
            Assert.Contains("[games] signed out", screens[5]);
            Assert.Contains("[games] not signed in", screens[6]);
            Assert.Contains("Title: TestAds", screens[7]);
        }

        [Fact]
        public void TestInAppsPurchaseIsDeclined()
        {
            string[] screens = Run("TestInApps", "click BuyInApp\nclick GoToAdsScene\n");
            Assert.Contains("[store] payment for com.valratra.games.zigzag.noads declined", screens[1]);
            Assert.Contains("Title: TestAds", screens[2]);
        }
    }
}
