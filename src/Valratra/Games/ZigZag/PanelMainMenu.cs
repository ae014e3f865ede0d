/*
 * Main menu hub that starts a run, opens the shop and toggles sound, and forwards no-ads purchase,
 * leaderboard and achievement requests to ThirdPartyManager. Only the start and shop handlers
 * close the menu after opening another panel; the other handlers leave it open. The sound icon is
 * refreshed from the saved mute flag on activation and after every toggle.
 */
using Valratra.DesignPatterns;
using Valratra.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Valratra.Games.ZigZag
{
    public class PanelMainMenu : ValratraPanel
    {
        [SerializeField] private ValratraButton _startGameButton = null;
        [SerializeField] private ValratraButton _shopButton = null;
        [SerializeField] private ValratraButton _noAdsButton = null;
        [SerializeField] private ValratraButton _leaderboardButton = null;
        [SerializeField] private ValratraButton _achievementButton = null;
        [SerializeField] private ValratraButton _soundButton = null;

        [SerializeField] private Image _soundIcon = null;
        [SerializeField] private Sprite _soundOnSprite = null;
        [SerializeField] private Sprite _soundOffSprite = null;

        #region ValratraPanel

        protected override void ActivatePanel()
        {
            // The icon follows SaveDataManager.AudioMuted, so it matches the saved flag each time
            // the menu opens.
            UpdateSoundIcon();
        }

        protected override void ActivateControls()
        {
            // Removing first keeps one subscription per button if controls are activated more than
            // once.
            DeactivateControls();

            _startGameButton.OnClick += OnStartGameButtonClick;
            _shopButton.OnClick += OnShopButtonClick;
            _noAdsButton.OnClick += OnNoAdsButtonClick;
            _leaderboardButton.OnClick += OnLeaderboardButtonClick;
            _achievementButton.OnClick += OnAchievementsButtonClick;
            _soundButton.OnClick += OnSoundButtonClick;
        }

        protected override void DeactivateControls()
        {
            _startGameButton.OnClick -= OnStartGameButtonClick;
            _shopButton.OnClick -= OnShopButtonClick;
            _noAdsButton.OnClick -= OnNoAdsButtonClick;
            _leaderboardButton.OnClick -= OnLeaderboardButtonClick;
            _achievementButton.OnClick -= OnAchievementsButtonClick;
            _soundButton.OnClick -= OnSoundButtonClick;

        }

        protected override void DeactivatePanel()
        {
        }

        #endregion

        #region Controls
        private void OnStartGameButtonClick()
        {
            // StartGame runs before the in-game panel opens; unlike the other buttons, this one
            // plays no button sound.
            GameManager.Instance.StartGame();

            GameCanvas.Instance.PanelGame.Open();

            Close();
        }

        private void OnShopButtonClick()
        {
            GameCanvas.Instance.PanelShop.Open();

            AudioController.Instance.PlayButtonSound();

            Close();
        }

        private void OnNoAdsButtonClick()
        {
            // The menu stays open, as it does for the leaderboard and achievements; this panel
            // does not handle the outcome of the purchase.
            ThirdPartyManager.Instance.InApps.PurchaseNoAds();

            AudioController.Instance.PlayButtonSound();
        }

        private void OnLeaderboardButtonClick()
        {
            ThirdPartyManager.Instance.GameServices.ShowLeaderboardUI();

            AudioController.Instance.PlayButtonSound();
        }

        private void OnAchievementsButtonClick()
        {
            ThirdPartyManager.Instance.GameServices.ShowAchievementsUI();

            AudioController.Instance.PlayButtonSound();
        }

        private void OnSoundButtonClick()
        {
            AudioController.Instance.ToggleAudio();

            AudioController.Instance.PlayButtonSound();

            // The icon is refreshed after ToggleAudio, so the sprite reflects the mute flag as it
            // stands after the change.
            UpdateSoundIcon();
        }
        #endregion

        #region UI Helpers
        private void UpdateSoundIcon()
        {
            _soundIcon.sprite = SaveDataManager.Instance.AudioMuted ? _soundOffSprite : _soundOnSprite;
        }
        #endregion
    }
}
