/*
 * End-of-run screen that shows the run score, the saved best score and the gem count. It offers
 * three choices: continue the same run, return to the main menu, or watch a rewarded ad for gems.
 * The reward button is shown on activation only when the ads service allows it, and it is hidden
 * again after a successful reward or when the panel deactivates. Continue and main menu each call
 * a GameManager method, open the next panel and then close this one.
 */
using Valratra.DesignPatterns;
using Valratra.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Valratra.Games.ZigZag
{
    public class PanelGameOver : ValratraPanel
    {
        [SerializeField] private Text _scoreText = null;
        [SerializeField] private Text _bestScoreText = null;
        [SerializeField] private Text _gemsText = null;
        [SerializeField] private ValratraButton _continueButton = null;
        [SerializeField] private ValratraButton _goToMainMenuButton = null;

        [SerializeField] private ValratraButton _rewardButton = null;
        [SerializeField] private Text _rewardGemText = null;

        #region ValratraPanel
        protected override void ActivatePanel()
        {
            // The reward callback stays subscribed for as long as the panel is active, so an ad
            // that finishes while the panel is open credits gems here; both subscriptions are
            // removed in DeactivatePanel.
            ThirdPartyManager.OnRewardedFinishedCallback += OnRewardedCallback;
            SaveDataManager.OnGemsChange += OnGemsChangeHandler;

            UpdateScore();
            UpdateGems();
            UpdateBestScore();

            ActivateRewardButton();
        }

        protected override void ActivateControls()
        {
            // Clearing first keeps a single subscription per button even if controls are activated
            // more than once.
            DeactivateControls();

            _continueButton.OnClick += OnContinueButtonClick;
            _goToMainMenuButton.OnClick += OnGoToMainMenuButtonClick;
            _rewardButton.OnClick += RewardButtonClick;
        }

        protected override void DeactivateControls()
        {
            _continueButton.OnClick -= OnContinueButtonClick;
            _goToMainMenuButton.OnClick -= OnGoToMainMenuButtonClick;
            _rewardButton.OnClick -= RewardButtonClick;

        }

        protected override void DeactivatePanel()
        {
            ThirdPartyManager.OnRewardedFinishedCallback -= OnRewardedCallback;
            SaveDataManager.OnGemsChange -= OnGemsChangeHandler;

            // Hiding the button here means the next opening starts hidden, and
            // ActivateRewardButton alone decides whether it appears.
            _rewardButton.gameObject.SetActive(false);
        }
        #endregion

        #region UI Updates
        private void OnGemsChangeHandler()
        {
            UpdateGems();
        }

        #endregion

        #region Controls

        private void RewardButtonClick()
        {
            ThirdPartyManager.Instance.Ads.ShowRewarded();
        }

        #endregion

        #region AD Stuff
        private void OnRewardedCallback(bool isSuccess)
        {
            // On false nothing changes and the button stays visible for another try; on true
            // GemsPerAd is added to the saved gems and the button hides.
            if (isSuccess)
            {
                SaveDataManager.Instance.Gems += ThirdPartyManager.Instance.GemsPerAd;
                _rewardButton.gameObject.SetActive(false);
            }
        }

        private void ActivateRewardButton()
        {
            bool shouldShowReward = ThirdPartyManager.Instance.Ads.ShouldShowRewardButton();
            if (shouldShowReward)
            {
                _rewardButton.gameObject.SetActive(true);
                UpdateRewardGemText();
            }
        }

        #endregion

        /// <summary>
        /// The run goes on from where it ended, so the in-game panel reopens over the same track.
        /// </summary>
        private void OnContinueButtonClick()
        {
            GameManager.Instance.ContinueGame();

            GameCanvas.Instance.PanelGame.Open();

            AudioController.Instance.PlayButtonSound();

            Close();
        }

        private void OnGoToMainMenuButtonClick()
        {
            // This calls ResetGame instead of ContinueGame; PathController reacts to the reset by
            // clearing the track and laying a new one.
            GameManager.Instance.ResetGame();

            GameCanvas.Instance.PanelMainMenu.Open();

            AudioController.Instance.PlayButtonSound();

            Close();
        }

        #region UI HELPERS

        private void UpdateScore()
        {
            _scoreText.text = ScoreManager.Instance.CurrentScore.ToString();
        }

        private void UpdateBestScore()
        {
            _bestScoreText.text = SaveDataManager.Instance.HighestScore.ToString();
        }

        private void UpdateGems()
        {
            _gemsText.text = SaveDataManager.Instance.Gems.ToString();
        }

        private void UpdateRewardGemText()
        {
            // Example: a GemsPerAd of 25 shows "+25".
            _rewardGemText.text = "+" + ThirdPartyManager.Instance.GemsPerAd.ToString();
        }

        #endregion
    }
}
