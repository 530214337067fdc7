/*
 * Plays a frame animation on an Image. Every repeatInterval seconds, Update picks the next frame
 * id, formats imageNamePattern with it and loads that sprite through GameSprite.SetImageComponent.
 * Once the sprite is filled, the RectTransform is resized to the sprite's size times scale. Play
 * validates and stores the settings and enables the component, and nothing runs before Play is
 * called. Frame ids are 1-based and wrap within 1..maxImageId, and the play style decides whether
 * playback stops at toImageId, restarts or bounces back.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[DisallowMultipleComponent]
[ExecuteInEditMode]
[AddComponentMenu("Sprite Animation")]
public class SpriteAnimation : MonoBehaviour
{
    private const int SPRITE_ANIM_ONCE = 0;
    private const int SPRITE_ANIM_LOOP = 1;
    private const int SPRITE_ANIM_PINGPONG = 2;

    private string imageNamePattern;
    private int fromImageId;
    private int toImageId;
    private int maxImageId = 1;
    private int increment = 1;
    private int curImageId = -1;

    private int playStyle;

    private Image image;
    private RectTransform rectTransform;

    private float scale = 1;
    private float nextUpdateTime = 0;
    private float repeatInterval = 0.1f;

    private void _swap(ref int x, ref int y)
    {
        int tempY = x;
        x = y;
        y = tempY;
    }

    // 返回如果下一张图后，返回是否到目标Id
	private bool _MoveToNextImageId(ref int nextImageId)
    {
        // Wraps within 1..maxImageId. With a max of 8, id 8 plus 1 gives 9 % 8 = 1, and id 1 minus
        // 1 gives 0, which maps to 8.
        nextImageId = (curImageId + increment) % maxImageId;
        if (nextImageId == 0)
        {
            nextImageId = maxImageId;
        }
        
        switch(playStyle)
        {
            // Once: returns true on reaching toImageId, so Update shows that frame and then
            // disables the component.
            case SPRITE_ANIM_ONCE:
                curImageId = nextImageId;
                return nextImageId == toImageId;
            case SPRITE_ANIM_LOOP:
                // Loop: after showing toImageId the id returns to fromImageId, so playing from 1
                // to 4 shows 2, 3, 4, 2, 3, 4 and so on.
                if (nextImageId == toImageId)
                {
                    curImageId = fromImageId;
                }
                else
                {
                     curImageId = nextImageId;
                }
                return false;
            case SPRITE_ANIM_PINGPONG:
                curImageId = nextImageId;
                if (nextImageId == toImageId)
                {
                    // Ping-pong: reversing the direction and swapping the ends makes 1 to 3 show
                    // 2, 3, 2, 1, 2, 3.
                    increment = -increment;
                    _swap(ref fromImageId, ref toImageId);
                }
                return false;
            default:
                // Any other style returns without moving curImageId, so one frame is shown and
                // playback stops.
                return true;
        }
    }

    private void _OnImageFilled(GameObject target)
    {
        rectTransform.sizeDelta = image.sprite.rect.size * scale;
    }

    private void Update()
    {
        // Nothing plays until Play has given the pattern.
        if (imageNamePattern == null)
        {
            return;
        }
        float time = Time.time;
        if (time < nextUpdateTime)
        {
            return;
        }
        nextUpdateTime = time + repeatInterval;

        int imageId = 1;
        bool end = _MoveToNextImageId(ref imageId);
        string imageName = string.Format(imageNamePattern, imageId);

        GameSprite.SetImageComponent(this.transform.gameObject, imageName, _OnImageFilled, false);

        if (end)
        {
            this.enabled = false;
            return;
        }
    }

    void Start()
    {
        image = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public void Play(string imageNamePattern, int fromImageId, int toImageId, int maxImageId, bool useShortest, int style, float scale, float repeatInterval)
    {
        if (maxImageId <= 0)
        {
            Debug.LogErrorFormat("Invalid maxImageId {0}", maxImageId);
            return;
        }
        if (fromImageId <= 0 || fromImageId > maxImageId)
        {
            Debug.LogErrorFormat("Invalid fromImageId {0}", fromImageId);
            return;
        }
        if (toImageId <= 0 || toImageId > maxImageId)
        {
            Debug.LogErrorFormat("Invalid toImageId {0}", toImageId);
            return;
        }
        if (increment == 0)
        {
            Debug.LogErrorFormat("Invalid increment {0}", increment);
            return;
        }

        this.imageNamePattern = imageNamePattern;
        this.fromImageId = fromImageId;
        this.toImageId = toImageId;
        this.maxImageId = maxImageId;
        this.playStyle = style;
        this.curImageId = fromImageId;
        this.enabled = true;
        this.scale = scale;
        this.repeatInterval = repeatInterval;

        increment = 1;
        if (useShortest)
        {
            // Twice the direct distance, compared with maxImageId, decides which direction is
            // shorter. With a max of 8, going from 1 to 7 gives 12 > 8, so it steps backward
            // through 8 to 7.
            int repeatTimes = 2 * Mathf.Abs(this.toImageId - this.fromImageId);
            if (this.fromImageId <= this.toImageId)
            {
                if (repeatTimes > this.maxImageId)
                {
                    increment = -1;
                }
            }
            else
            {
                // Going from 7 to 5 with a max of 8 gives 4 < 8, so stepping back twice beats
                // going forward six frames.
                if (repeatTimes < this.maxImageId)
                {
                    increment = -1;
                }
            }
        }
        else
        {
            increment = (this.fromImageId < this.toImageId) ? 1 : -1; 
        }
    } 
}
