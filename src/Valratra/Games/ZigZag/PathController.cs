/*
 * Builds the track piece by piece from pooled path elements and trees, reusing the oldest piece
 * when a pool wraps around. Each reset clears both pools and starts a coroutine that lays an
 * opening stretch. While a run is live, each OnNewPath event from the player's controller adds one
 * more element ahead, one unit further along local x. Obstacles come from short fixed patterns
 * picked at random. GameManager events turn the OnNewPath subscription on at start and continue,
 * and off at end and reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Valratra.DesignPatterns;

namespace Valratra.Games.ZigZag
{
    public class PathController : MonoBehaviour
    {

        /// <summary>
        /// presetIndex is the entry of obstaclePresets being laid and presetTip is how far into it;
        /// placingPreset is true while entries remain.
        /// </summary>
        private int presetIndex = 0;
        private int presetTip = 0;
        private bool placingPreset = false;

        [SerializeField] private PathElement _pathElementPrefab = null;
        [SerializeField] private int _pathPoolSize;
        private List<PathElement> _pathElementsPool = null;
        private int _pathElementsPoolIndex;

        /// <summary>
        /// 1 marks an obstacle and 0 a free element. Every pattern begins with a free element, and
        /// every pattern of two or more ends with two free ones.
        /// </summary>
        private List<List<int>> obstaclePresets = new List<List<int>>()
        {
            new List<int>{0},
            new List<int>{0,0},
            new List<int>{0,1,0,0},
            new List<int>{0,1,1,0,0},
            new List<int>{0,1,0,1,0,0},
            new List<int>{0,1,0,1,1,0,0},
            new List<int>{0,1,1,0,1,0,0},
            new List<int>{0,1,1,0,1,1,0,0},
        };

        private bool _treePlaceRight = true;
        private Vector3 _pathCurrentPosition = Vector3.zero;

        [SerializeField] private int _treePoolSize = 30;
        [SerializeField] private GameObject _treePrefab = null;

        private List<GameObject> _treesPool = null;
        private int _treePoolIndex;

        private float _treeProb = 0.5f;
        private float _treeMaxY = 3f;
        private float _treeMaxRnd = 12f;
        private float _treeMinRnd = 2f;
        private float _treeFixed = 3f;
        private List<Vector3> _rotationsList = new List<Vector3>() { new Vector3(0, 0, 0), new Vector3(0, 90, 0), new Vector3(0, 180, 0), new Vector3(0, 270, 0) };


        private void Awake()
        {
            InstantiateElementsPool();

            // Awake runs the reset, so GameManager.Instance and its PlayerController must already
            // exist when this object wakes.
            OnResetGame();
        }

        private void Start()
        {
            GameManager.OnStartGame += OnStartGame;
            GameManager.OnEndGame += OnEndGame;
            GameManager.OnContinueGame += OnContinueGame;
            GameManager.OnResetGame += OnResetGame;
        }

        private void OnDestroy()
        {
            GameManager.OnStartGame -= OnStartGame;
            GameManager.OnEndGame -= OnEndGame;
            GameManager.OnContinueGame -= OnContinueGame;
            GameManager.OnResetGame -= OnResetGame;
        }

        #region GameManager Callbacks
        private void OnStartGame()
        {
            GameManager.Instance.PlayerController.OnNewPath += OnPlayerNewPathHandler;
        }

        private void OnEndGame()
        {
            GameManager.Instance.PlayerController.OnNewPath -= OnPlayerNewPathHandler;
        }

        private void OnContinueGame()
        {
            GameManager.Instance.PlayerController.OnNewPath += OnPlayerNewPathHandler;
        }

        private void OnResetGame()
        {
            // Unsubscribing first stops player events from adding elements while the pools are
            // being cleared.
            GameManager.Instance.PlayerController.OnNewPath -= OnPlayerNewPathHandler;

            // restore path position and elements
            for (int i = 0; i < _pathPoolSize; i++)
            {
                PathElement pe = _pathElementsPool[i];
                pe.transform.localPosition = Vector3.zero;

                pe.Deactivate();
            }

            _pathElementsPoolIndex = 0;

            // Restore tree position and elements
            for (int i = 0; i < _treePoolSize; i++)
            {
                GameObject tc = _treesPool[i];
                tc.transform.localPosition = Vector3.zero;

                tc.SetActive(false);
            }

            _treePoolIndex = 0;

            _pathCurrentPosition = Vector3.zero;

            // Stopping coroutines cancels an opening stretch still being laid from an earlier
            // reset, which would otherwise keep placing elements into the cleared pools.
            StopAllCoroutines();
            StartCoroutine(GenerateInitialPath());
        }
        #endregion

        private void OnPlayerNewPathHandler()
        {
            GenerateNextPathElement();
        }

        #region Path pattern
        private void InstantiateElementsPool()
        {
            _pathElementsPool = new List<PathElement>();

            for (int i = 0; i < _pathPoolSize; i++)
            {
                PathElement pathElement = Instantiate(_pathElementPrefab);
                pathElement.transform.SetParent(transform);
                pathElement.Deactivate();

                _pathElementsPool.Add(pathElement);
            }

            _treesPool = new List<GameObject>();

            for (int i = 0; i < _treePoolSize; i++)
            {
                GameObject tree = Instantiate(_treePrefab);
                tree.transform.SetParent(transform);
                tree.gameObject.SetActive(false);

                _treesPool.Add(tree);
            }
        }

        private IEnumerator GenerateInitialPath()
        {
            // The first four elements never carry gems or obstacles. The position advances before
            // the tree roll here, so these trees sit one unit further on than in
            // GenerateNextPathElement.
            for (int i = 0; i < 4; i++)
            {
                PathElement pe = GetNextPathElement();
                pe.transform.localPosition = _pathCurrentPosition;

                pe.Activate(false, false);
                _pathCurrentPosition.x += 1;

                if (ShouldPlaceTree())
                {
                    PlaceTree();
                }

                yield return new WaitForSeconds(0.1f);
            }

            for (int i = 0; i < 4; i++)
            {
                GenerateNextPathElement(0.3f,0.2f);
                yield return new WaitForSeconds(0.1f);
            }
        }

        private void GenerateNextPathElement(float obstacleProb=0.3f, float gemProb=0.2f)
        {
            PathElement newElement = GetNextPathElement();
            newElement.transform.localPosition = _pathCurrentPosition;

            bool hasObstacle = false;

            // Example with the pattern {0,1,0,0}: the call that picks it is clear, the next four
            // calls give free, obstacle, free, free, and the call after that picks a new pattern.
            if (placingPreset)
            {
                hasObstacle = obstaclePresets[presetIndex][presetTip] > 0;
                presetTip += 1;

                if (presetTip >= obstaclePresets[presetIndex].Count)
                {
                    placingPreset = false;
                }
            }
            else
            {
                placingPreset = true;

                if (placingPreset)
                {
                    presetIndex = UnityEngine.Random.Range(0, obstaclePresets.Count);
                    presetTip = 0;
                }
            }


            // Gems never share an element with an obstacle; otherwise about gemProb of elements
            // get one, which is 20% by default.
            bool hasGem = hasObstacle ? false : UnityEngine.Random.Range(0f, 1f) < gemProb;

            newElement.Activate(hasGem, hasObstacle);

            if (ShouldPlaceTree())
            {
                PlaceTree();
            }

            _pathCurrentPosition.x += 1;
        }

        private PathElement GetNextPathElement()
        {
            // Ring index: with a pool of 20, the 21st call returns element 0 again and moves it to
            // the new spot, so the pool size caps how much track exists at once. An empty pool
            // throws on this lookup.
            PathElement pe = _pathElementsPool[_pathElementsPoolIndex];

            _pathElementsPoolIndex++;

            _pathElementsPoolIndex %= _pathElementsPool.Count;

            return pe;
        }
        #endregion

        #region Trees pattern
        private bool ShouldPlaceTree()
        {
            return UnityEngine.Random.Range(0f, 1f) < _treeProb;
        }

        private void PlaceTree()
        {
            GameObject tree = _treesPool[_treePoolIndex];
            // Turning the tree off and then on makes a reused tree get OnDisable and OnEnable even
            // if it was still active.
            tree.SetActive(false);
            tree.SetActive(true);

            // The integer Range excludes its upper bound, so it yields 0 to 3 and picks one of the
            // four quarter turns.
            int rndRot = UnityEngine.Random.Range(0, 4);
            tree.transform.localEulerAngles = _rotationsList[rndRot];
            tree.transform.SetParent(transform);

            Vector3 pos = _pathCurrentPosition;

            // About 30% of trees get a negative z offset and the rest a positive one, each between
            // 2 and 12 units.
            _treePlaceRight = UnityEngine.Random.Range(0f, 1f) < 0.3f;

            pos.z += _treePlaceRight ? -UnityEngine.Random.Range(_treeMinRnd, _treeMaxRnd) : UnityEngine.Random.Range(_treeMinRnd, _treeMaxRnd);
            // x is shifted by 3 plus the z offset. At path x 10, an offset of +5 puts the tree at
            // x 18, z 5, and an offset of -5 puts it at x 8, z -5.
            pos.x += _treeFixed + pos.z;
            // The height is truncated toward zero to a whole number between -3 and 3.
            pos.y += (int)UnityEngine.Random.Range(-_treeMaxY, _treeMaxY);

            tree.transform.localPosition = pos;
            tree.transform.localScale = Vector3.one * (UnityEngine.Random.Range(0.7f, 1.3f));

            _treePoolIndex++;
            _treePoolIndex %= _treesPool.Count;
        }
        #endregion

    }
}
