/*
 * Cycles an Image through a sprite array at a fixed frame rate, looping forever.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图集动画
/// </summary>
public class ImageSheetAnimation : MonoBehaviour
{
    public Image targetImage;
    public Sprite[] allSprites;

    private float _mTime;
    private float _mSpeed = 10;
    private int m_curIndex = -1;


    // Use this for initialization  
    void Start()
    {
        
    }

    // Update is called once per frame  
    void Update()
    {
        if (targetImage != null && allSprites.Length > 0)
        {
            _mTime += Time.deltaTime;
            // The frame comes from elapsed time at ten frames per second: after 0.35 s with 4
            // sprites, 3.5 truncates to 3, and 3 % 4 gives 3.
            int index = (int)(_mTime * _mSpeed) % allSprites.Length;
            if (m_curIndex != index)
            {
                targetImage.sprite = allSprites[index];
                m_curIndex = index;
            }
        }

    }

}
