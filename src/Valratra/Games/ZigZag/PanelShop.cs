/*
 * Hero shop where the player browses heroes with left and right buttons and uses one buy button to
 * use a hero, buy one or hear an error. _selectedHeroIndex tracks the hero being browsed and moves
 * in step with PlayerSelection's display, while SaveDataManager holds the gems, the owned heroes
 * and the hero in use. Every change to the selection or to ownership ends in UpdateBuyButton,
 * which redraws the button from saved data. On deactivation PlayerSelection is moved back to the
 * hero in use, so browsing alone leaves no lasting change.
 */
using Valratra.DesignPatterns;
using Valratra.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Valratra.Games.ZigZag
{
    public class PanelShop : ValratraPanel
    {
        [SerializeField] private Text _gemsText = null;

        [SerializeField] private Text _buyButtonBoughtText = null;
        [SerializeField] private Text _buyButtonPriceText = null;
        [SerializeField] private Image _buyButtonGemImage = null;

        [SerializeField] private ValratraButton _leftButton = null;
        [SerializeField] private ValratraButton _rightButton = null;
        [SerializeField] private ValratraButton _buyButton = null;
        [SerializeField] private ValratraButton _backButton = null;

        /// <summary>
        /// The price text colour as set in the scene, kept so it can be restored after the red
        /// can't-afford tint.
        /// </summary>
        private Color _priceOriginalColor;
        /// <summary>
        /// Index of the hero being browsed; it can differ from SaveDataManager.CurrentHero until
        /// the player uses or buys that hero.
        /// </summary>
        private int _selectedHeroIndex;

        protected override void Awake()
        {
            base.Awake();

            // This is captured once, before any UpdateBuyButton call can turn the text red.
            _priceOriginalColor = _buyButtonPriceText.color;
        }

        #region ValratraPanel

        protected override void ActivatePanel()
        {
            // Browsing starts on the hero in use, which is the same hero DeactivatePanel leaves
            // PlayerSelection on.
            _selectedHeroIndex = SaveDataManager.Instance.CurrentHero;

            SaveDataManager.OnGemsChange += OnGemsChangeHandler;

            UpdateCurrentGems();
            UpdateBuyButton();
        }

        protected override void ActivateControls()
        {
            DeactivateControls();

            _leftButton.OnClick += OnLeftButtonClick;
            _rightButton.OnClick += OnRightButtonClick;
            _buyButton.OnClick += OnBuyButtonClick;
            _backButton.OnClick += OnBackButtonClick;
        }

        protected override void DeactivateControls()
        {
            _leftButton.OnClick -= OnLeftButtonClick;
            _rightButton.OnClick -= OnRightButtonClick;
            _buyButton.OnClick -= OnBuyButtonClick;
            _backButton.OnClick -= OnBackButtonClick;
        }

        protected override void DeactivatePanel()
        {
            SaveDataManager.OnGemsChange -= OnGemsChangeHandler;

            // reset the selection to the current hero
            PlayerSelection.Instance.SelectPlayer(SaveDataManager.Instance.CurrentHero);
        }

        #endregion

        #region UI Updates
        private void OnGemsChangeHandler()
        {
            UpdateCurrentGems();
        }

        #endregion

        #region Controls
        private void OnLeftButtonClick()
        {
            // Wraps around: with 5 heroes, pressing left on index 0 gives index 4.
            _selectedHeroIndex--;
            if (_selectedHeroIndex < 0)
            {
                _selectedHeroIndex = PlayerSelection.Instance.HeroesCount - 1;
            }

            PlayerSelection.Instance.MoveToLeftPlayer();

            UpdateBuyButton();

            AudioController.Instance.PlayButtonSound();
        }

        private void OnRightButtonClick()
        {
            _selectedHeroIndex++;
            // Wraps the other way: with 5 heroes, index 4 goes back to 0.
            if (_selectedHeroIndex > PlayerSelection.Instance.HeroesCount - 1)
            {
                _selectedHeroIndex = 0;
            }

            PlayerSelection.Instance.MoveToRightPlayer();

            UpdateBuyButton();

            AudioController.Instance.PlayButtonSound();
        }

        private void OnBuyButtonClick()
        {
            // There are three outcomes: an owned hero becomes current, an affordable hero is paid
            // for and becomes current, and anything else only plays the error sound and changes
            // nothing. Both success branches save right away.
            if (IsHeroBought(_selectedHeroIndex))
            {
                // hero is already bought so just use it

                SelectHero(_selectedHeroIndex);

                SaveDataManager.Instance.Save();

                UpdateBuyButton();

                AudioController.Instance.PlayButtonSound();
            }
            else if (CanPayHero(_selectedHeroIndex))
            {
                // buy and use hero

                PayHero(_selectedHeroIndex);

                SelectHero(_selectedHeroIndex);

                SaveDataManager.Instance.Save();

                UpdateBuyButton();
            }
            else
            {
                AudioController.Instance.PlayErrorSound();
            }
        }

        private void OnBackButtonClick()
        {
            GameCanvas.Instance.PanelMainMenu.Open();

            AudioController.Instance.PlayButtonSound();

            Close();
        }

        #endregion

        #region UI Helpers
        private void UpdateCurrentGems()
        {
            _gemsText.text = SaveDataManager.Instance.Gems.ToString();
        }

        #endregion


        #region Hero Shop Helpers
        private bool IsHeroBought(int heroIndex)
        {
            return SaveDataManager.Instance.BoughtHeroes[heroIndex];
        }

        private bool CanPayHero(int heroIndex)
        {
            // An equal amount is enough: 100 gems buys a 100-gem hero and leaves 0.
            return SaveDataManager.Instance.Gems >= GetHeroPrice(heroIndex);
        }

        private void PayHero(int heroIndex)
        {
            // The gems are taken and ownership is recorded before the all-heroes achievement check
            // runs.
            SaveDataManager.Instance.Gems -= GetHeroPrice(heroIndex);
            SaveDataManager.Instance.BoughtHeroes[heroIndex] = true;

            AchievementsManager.Instance.CheckAllHeroesAchievement();
        }

        private int GetHeroPrice(int heroIndex)
        {
            return PlayerSelection.Instance.GetPriceForHero(heroIndex);
        }

        private void SelectHero(int heroIndex)
        {
            SaveDataManager.Instance.CurrentHero = _selectedHeroIndex;
        }

        private void UpdateBuyButton()
        {
            bool isBought = IsHeroBought(_selectedHeroIndex);

            _buyButtonBoughtText.gameObject.SetActive(isBought);
            _buyButtonPriceText.gameObject.SetActive(!isBought);
            _buyButtonGemImage.gameObject.SetActive(!isBought);

            // Owned heroes show USE or IN USE. The hero already in use gets a disabled button, and
            // its label takes the alpha of the button's disabled colour so the text dims along
            // with the button.
            if (isBought)
            {
                if (_selectedHeroIndex == SaveDataManager.Instance.CurrentHero)
                {
                    _buyButtonBoughtText.text = "IN USE";
                    _buyButton.Button.interactable = false;

                    ChangeTextAlpha(_buyButtonBoughtText, _buyButton.Button.colors.disabledColor.a);

                }
                else
                {
                    _buyButtonBoughtText.text = "USE";
                    _buyButton.Button.interactable = true;

                    ChangeTextAlpha(_buyButtonBoughtText, _buyButton.Button.colors.normalColor.a);

                }
            }
            else
            {
                // Unowned heroes always show their price and stay clickable even when
                // unaffordable, so a click still reaches the error sound. The price turns red when
                // gems fall short, for example 80 gems against a price of 100.
                _buyButtonPriceText.text = GetHeroPrice(_selectedHeroIndex).ToString();
                _buyButton.Button.interactable = true;

                if (CanPayHero(_selectedHeroIndex))
                {
                    _buyButtonPriceText.color = _priceOriginalColor;
                }
                else
                {
                    _buyButtonPriceText.color = Color.red;
                }
            }
        }

        private void ChangeTextAlpha(Text t, float a)
        {
            // Color is a struct, so the colour is copied, its alpha is changed and the copy is
            // assigned back; assigning t.color.a directly would not compile.
            Color c = t.color;
            c.a = a;
            t.color = c;
        }

        #endregion
    }
}
