/*
 * Tracks the running score, a score multiplier stepping from 1 to 4, and the saved best score, and
 * spawns floating score and multiplier effects at hit points. AddScore applies the multiplier and
 * pushes the total to MyInGameElements. Each time the score reaches a 10000-point threshold, it
 * gives SuperFlickManager another attempt. StatusOfGame calls Init on restart to reset the
 * multiplier, score and threshold together.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public static ScoreManager instance = null;
    public bool _IsAndroid = false;
    public Texture2D _NormalAndroidGameCenterTexture;
    public Texture2D _PressedAndroidGameCenterTexture;
    public GameObject[] _normalScoreTexture;
    public GameObject[] _doubleScoreTexture;
    public GameObject[] _tripleScoreTexture;
    public GameObject[] _fourScoreTexture;
    public GameObject _doubleMultiPlier;
    public GameObject _tripleMultiPlier;
    public GameObject _fourMultiPlier;
    public Color _scoreColor;    
    public int _scoreMultiplier = 1;
    public int _currentScore = 0;
    public int _bestScore;
    /// <summary>
    /// Next score at which a super flick attempt is granted; it rises by 10000 each time it is
    /// reached.
    /// </summary>
    private float _mCheckValue = 10000f;
    public SuperFlickManager _superFlickManager;

    void Awake()
    {
        instance = this;
    }

    void Start() {
        _bestScore=PlayerPrefs.GetInt("DB_BestScore");
    }

    void Update() {
    
        // Refreshes the score label every frame while MyInGameElements exists, in addition to the
        // refresh in AddScore.
        if(MyInGameElements.instance)
        MyInGameElements.instance.UpdateText(_currentScore);
    }

    public void AddScore(int _mScoreToAdd,int _mBonusPoints)
    {
        // The multiplier applies to the base points only, not the bonus: 100 points with bonus 50
        // at multiplier 3 adds 350.
        _currentScore = _currentScore + (_mScoreToAdd*_scoreMultiplier)+_mBonusPoints;

        // At most one threshold is passed per call: a jump from 9000 to 25000 grants one attempt
        // and raises the threshold to 20000, so the next call grants another.
        if (_currentScore / _mCheckValue >= 1)
        {
            _mCheckValue = _mCheckValue + 10000;
            _superFlickManager.AddAttemptsToUse();
        }
        if (MyInGameElements.instance != null)
        {
            MyInGameElements.instance.UpdateText(_currentScore);
        }
    }

    public void DisplayScore(Vector3 _mAiHitScreenPosition,bool _mHaveBonus)
    {
        // Pixel coordinates are divided by the screen size to give 0–1 fractions, e.g. (540, 960)
        // on a 1080x1920 screen becomes (0.5, 0.5).
        Vector3 _position = new Vector3( _mAiHitScreenPosition.x / Screen.width,
                                        _mAiHitScreenPosition.y / Screen.height,0);
        // Each texture array holds the plain effect at index 0 and the bonus one at index 1; a
        // multiplier outside 1–4 spawns nothing.
        if (_scoreMultiplier == 1)
        {
            if (_mHaveBonus == false)
            {
                Instantiate(_normalScoreTexture[0], _position, Quaternion.identity);
            }
            else
            {
                Instantiate(_normalScoreTexture[1], _position, Quaternion.identity);
            }
        }
        else if (_scoreMultiplier == 2)
        {
            if (_mHaveBonus == false)
            {
                Instantiate(_doubleScoreTexture[0], _position, Quaternion.identity);
            }
            else
            {
                Instantiate(_doubleScoreTexture[1], _position, Quaternion.identity);
            }
        }
        else if (_scoreMultiplier == 3)
        {
            if (_mHaveBonus == false)
            {
                Instantiate(_tripleScoreTexture[0], _position, Quaternion.identity);
            }
            else
            {
                Instantiate(_tripleScoreTexture[1], _position, Quaternion.identity);
            }
        }
        else if (_scoreMultiplier == 4)
        {
            if (_mHaveBonus == false)
            {
                Instantiate(_fourScoreTexture[0], _position, Quaternion.identity);
            }
            else
            {
                Instantiate(_fourScoreTexture[1], _position, Quaternion.identity);
            }
        }
    }

    public void SetMultiplier(int valueToSet, Vector3 _mAiHitScreenPosition)
    {
        Vector3 _position = new Vector3(_mAiHitScreenPosition.x / Screen.width,
                                        _mAiHitScreenPosition.y / Screen.height, 0);
        // valueToSet is not read: each call raises the multiplier one step and spawns the matching
        // effect, and at 4 the call does nothing.
        if (_scoreMultiplier == 1)
        {
            Instantiate(_doubleMultiPlier, _position, Quaternion.identity);
            _scoreMultiplier = 2;
        }
        else if (_scoreMultiplier == 2)
        {
            Instantiate(_tripleMultiPlier, _position, Quaternion.identity);
            _scoreMultiplier = 3;
        }
        else if (_scoreMultiplier == 3)
        {
            Instantiate(_fourMultiPlier, _position, Quaternion.identity);
            _scoreMultiplier = 4;
        }
    }

    public void Init()
    {
        _scoreMultiplier = 1;
        _currentScore = 0;
        _mCheckValue = 10000;
        // Reloads the best score so that a record saved by StatusOfGame.OnGameOver is picked up.
        _bestScore = PlayerPrefs.GetInt("DB_BestScore");
    }

    public int GetScore()
    {
        return _currentScore;
    }

    public void EnableScoreElements()
    {
    }

    public void DisableScoreElements()
    {
    }

    public bool IsAdsRemoved()
    {
        // An unset key reads as 0, which means ads are shown.
        if (PlayerPrefs.GetInt("IsAdsRemoved") == 1)
            return true;
        return false;
    }
}
