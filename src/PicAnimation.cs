/*
 * Cycles a SpriteRenderer through _sprites and can switch to another sprite set, either at once or
 * at the end of the current cycle. Start stores the two inspector arrays in _spritesList, and each
 * click or touch picks one of them at random.
 */
using System.Collections.Generic;
using UnityEngine;
public class PicAnimation : MonoBehaviour
{
    //动图的图组，需要一种更合适的动图方式
    public Sprite[] _sprites;
    //时间停顿速度
    public float _picSpeed = 0.1f; //图片切换间隔
    public float _timer;
    /// <summary>
    /// Starts past any normal index, so the first frame read fails and the catch resets to frame 0.
    /// </summary>
    public int _spriteID = 100; //目前的帧
    public SpriteRenderer _spriteRenderer;

    public Sprite[] _nexSprites;
    public List<Sprite[]> _spritesList;
    // Use this for initialization
    void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _spritesList = new List<Sprite[]>();
        _spritesList.Add(_sprites);
        _spritesList.Add(_nexSprites);
        // Cleared so that the second set is not queued at startup.
        _nexSprites = null;
    }

    // Update is called once per frame
    void Update()
    {
        ToPicAnimation();
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
        {
            ToCheckSprites(_spritesList[Random.Range(0, 2)]);
        }
    }
    /// <summary>
    /// 切换动图实现
    /// </summary>
    public void ToPicAnimation()
    {
        // Adds a fixed 0.02 per Update rather than the frame time, so with _picSpeed 0.1 a frame
        // lasts about five Update calls.
        _timer += 0.02f;
        if (_timer >= _picSpeed)
        {
            try
            {
                _spriteRenderer.sprite = _sprites[_spriteID];

            }
            catch
            {
                _spriteRenderer.sprite = _sprites[0];
                _spriteID = 0;
            }
            _spriteID++;
            if (_spriteID >= _sprites.Length)
            {
                _spriteID = 0;
                if (_nexSprites != null)
                {
                    _sprites = _nexSprites;
                    _nexSprites = null;
                }
            }
            _timer = 0;
        }
    }
    public void ToCheckSprites(Sprite[] sprites)
    {
        // Swaps immediately only when the index is already past the end; otherwise the set waits
        // in _nexSprites until ToPicAnimation wraps to frame 0.
        if (_spriteID >= _sprites.Length)
        {
            _spriteID = 0;
            _sprites = sprites;
            _timer = 0;
        }
        else
        {
            _nexSprites = sprites;
        }
    }
}
