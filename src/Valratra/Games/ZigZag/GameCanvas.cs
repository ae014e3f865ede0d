/*
 * Exposes the game's four panels through one canvas singleton. The main menu opens only once
 * ThirdPartyManager reports that its third parties are loaded.
 */
using Valratra.UI;
using UnityEngine;

namespace Valratra.Games.ZigZag
{
  public class GameCanvas : ValratraCanvas<GameCanvas> 
  {
    [SerializeField]
    PanelGame _panelGame;
    [SerializeField]
    PanelGameOver _panelGameOver;
    [SerializeField]
    PanelMainMenu _panelMainMenu;
    [SerializeField]
    PanelShop _panelShop;

    public PanelGame PanelGame { get { return _panelGame; } }
    public PanelGameOver PanelGameOver { get { return _panelGameOver; } }
    public PanelMainMenu PanelMainMenu { get { return _panelMainMenu; } }
    public PanelShop PanelShop { get { return _panelShop; } }

    void Start()
    {
      // Checking the flag first covers loading that finished before Start; in that case the
      // handler runs at once instead of waiting on the event.
      if(!ThirdPartyManager.Instance.ThirdPartiesLoaded)
      {
        ThirdPartyManager.OnThirdPartiesLoaded += OnThirdPartiesLoadedHandler;
      }
      else
      {
        OnThirdPartiesLoadedHandler();
      }
    }
    void OnThirdPartiesLoadedHandler()
    {
      _panelMainMenu.Open();
    }
  }
}
