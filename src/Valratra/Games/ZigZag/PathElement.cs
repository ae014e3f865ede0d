/*
 * A single track tile that can carry a gem or an obstacle, animates in and out, and animates its
 * gem away in HideGem. PathController recycles tiles, so Activate sets every visible part again
 * each time it is used.
 */
using UnityEngine;
using Valratra.Utils;

namespace Valratra.Games.ZigZag
{
    public class PathElement : MonoBehaviour
    {
        [SerializeField] private GameObject _gemGameObject = null;
        [SerializeField] private GameObject _obstacleGameObject = null;
        [SerializeField] private TweenerAnimator _animator = null;

        private bool _hasGem;
        public bool HasGem { get { return _hasGem; } }

        public void Activate(bool hasGem = false, bool hasObstacle = false)
        {
            gameObject.SetActive(true);

            // animating the pathElement

            _animator.Stop();

            _animator.Play(TweenerTags.CUSTOM_ENTER, null);

            _hasGem = hasGem;
            _gemGameObject.SetActive(hasGem);
            _obstacleGameObject.SetActive(hasObstacle);

            // Resetting the CUSTOM_1 tween that HideGem plays keeps a recycled tile from starting
            // in that tween's state.
            _animator.Reset(TweenerTags.CUSTOM_1);
        }

        public void Deactivate(bool animate = false)
        {
            if (animate)
            {
                // The tile is switched off only once the exit tween finishes, and that tween is
                // reset first so it can play again on a later use.
                _animator.Play(TweenerTags.CUSTOM_EXIT, () => {
                    _animator.Reset(TweenerTags.CUSTOM_EXIT);
                    gameObject.SetActive(false);
                }
                );
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void HideGem()
        {
            // HasGem stays true after the gem is hidden; only Activate changes it.
            if (_hasGem)
            {
                _animator.Play(TweenerTags.CUSTOM_1, () => { _gemGameObject.SetActive(false); });
            }
        }
    }
}
