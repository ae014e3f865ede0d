/*
 * Shows the live score and gem count during a run, and turns a press anywhere on the screen into
 * the game's tap input. While the panel is active it listens to the static score, gems and
 * end-of-game events. The end-of-game event opens the game-over panel and closes this one.
 */
using Valratra.DesignPatterns;
using Valratra.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Valratra.Games.ZigZag
{
    public class PanelGame : ValratraPanel
    {
        [SerializeField] private ValratraButton _tapScreenButton = null;
        [SerializeField] private Text _currentScoreText = null;

        [SerializeField] private Text _currentGemsText = null;

        #region ValratraPanel

        protected override void ActivatePanel()
        {
            // The texts are filled once here because the change events only fire on later changes;
            // the subscriptions added below are removed again in DeactivatePanel.
            UpdateCurrentScore();
            UpdateCurrentGems();

            GameManager.OnEndGame += OnEndGameHandler;
            ScoreManager.OnScoreChange += OnScoreChangeHandler;
            SaveDataManager.OnGemsChange += OnGemsChangeHandler;
        }

        protected override void ActivateControls()
        {
            // Removing the handler first leaves exactly one OnDown subscription even if controls
            // are activated twice, since removing a handler that is not subscribed does nothing.
            DeactivateControls();

            _tapScreenButton.OnDown += OnScreenDownHandler;
        }

        protected override void DeactivateControls()
        {

            _tapScreenButton.OnDown -= OnScreenDownHandler;
        }

        protected override void DeactivatePanel()
        {
            GameManager.OnEndGame -= OnEndGameHandler;
            ScoreManager.OnScoreChange -= OnScoreChangeHandler;
            SaveDataManager.OnGemsChange -= OnGemsChangeHandler;
        }

        #endregion

        #region UI Updates
        private void OnScoreChangeHandler()
        {
            UpdateCurrentScore();
        }

        private void OnGemsChangeHandler()
        {
            UpdateCurrentGems();
        }
        #endregion

        #region Controls
        private void OnScreenDownHandler()
        {
            InputManager.Instance.TapScreenButton();
        }

        #endregion

        private void OnEndGameHandler()
        {
            GameCanvas.Instance.PanelGameOver.Open();

            Close();
        }

        #region UI HELPERS
        private void UpdateCurrentScore()
        {
            // The handlers carry no value, so the score is read again from ScoreManager each time
            // an event arrives.
            _currentScoreText.text = ScoreManager.Instance.CurrentScore.ToString();
        }

        private void UpdateCurrentGems()
        {
            _currentGemsText.text = SaveDataManager.Instance.Gems.ToString();
        }

        #endregion
    }
}
