/*
 * Plays frame-by-frame sprite animations on this object's SpriteRenderer. Named sprite lists are
 * kept in animations, and dictName2Index maps each name to its position. Start picks _curSaName,
 * or the first animation if none is set, and Update shows the next sprite every chgSpriteInterval
 * seconds. A non-looping animation holds its last frame unless SetAnimationTrans registered a
 * follow-up animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SequenceAnimator : MonoBehaviour
{
    public List<SequenceAnimation> animations = new List<SequenceAnimation>();
    public float chgSpriteInterval = 0.1f;
    public bool loop = true;
    private Dictionary<string, int> dictName2Index = new Dictionary<string, int>();
    private Dictionary<string, string> dictTrans = new Dictionary<string, string>();    
        
    public void AddAnimation(string name, List<Sprite> sprite)
    {
        SequenceAnimation ani = new SequenceAnimation();
        ani.name = name;
        ani.sprites = new List<Sprite>();
        ani.sprites.AddRange(sprite);
        animations.Add(ani);
        // Adding an existing name points the lookup at the newest entry; the older entry stays in
        // the list.
        dictName2Index[name] = animations.Count - 1;
    }

    private SpriteRenderer render;

    public string _curSaName;
    private List<Sprite> _curSprites;
    private int _curSASpIndex;
    private float timeCount;

    /// <summary>
    /// A name is playable only if it is non-empty, registered, within the list and has at least one
    /// sprite.
    /// </summary>
    private bool Check(string saName)
    {
        if (saName == null || saName == string.Empty)
        {
            return false;
        }
        int index = 0;
        bool ret = dictName2Index.TryGetValue(saName, out index);
        if (!ret)
        {
            return false;
        }
        if (animations.Count <= index)
        {
            return false;
        }
        if (animations[index].sprites.Count <= 0)
        {
            return false;
        }
        return true;
    }

    void Awake()
    {
        dictName2Index.Clear();
        _curSASpIndex = 0;
        for (int i = 0; i < animations.Count; ++i)
        {
            // Dictionary.Add throws if two animations share a name.
            dictName2Index.Add(animations[i].name, i);
        }
    }

    void Start()
    {
        render = gameObject.GetComponent<SpriteRenderer>();
        if (render == null || animations.Count <= 0)
        {
            this.enabled = false;
            return;
        }
        dictName2Index.Clear();
        _curSASpIndex = 0;
        for (int i = 0; i < animations.Count; ++i)
        {
            dictName2Index.Add(animations[i].name, i);
        }
        if (_curSaName == null || _curSaName == string.Empty)
        {
            _curSaName = animations[0].name;
        }
        if (!Check(_curSaName))
        {
            this.enabled = false;
            return;
        }
        int theInx = 0;
        dictName2Index.TryGetValue(_curSaName, out theInx);
        _curSprites = animations[theInx].sprites;
        _curSASpIndex = 0;
    }

    public void SetCurAnimation(string name, bool loop = true)
    {
        // Asking for the animation already playing leaves its frame position and loop setting
        // unchanged.
        if (name == _curSaName)
        {
            return;
        }
        if (!Check(name))
        {
            return;
        }
        _curSaName = name;
        int theInx = 0;
        dictName2Index.TryGetValue(_curSaName, out theInx);
        _curSprites = animations[theInx].sprites;
        _curSASpIndex = 0;
        timeCount = 0;
        this.loop = loop;
    }

    public void SetAnimationTrans(string srcAninName, string dstAnimName)
    {
        if (dictTrans.ContainsKey(srcAninName))
        {
            dictTrans[srcAninName] = dstAnimName;
        }
        else
        {
            dictTrans.Add(srcAninName, dstAnimName);
        }
    }
    
    void Update()
    {
        timeCount += Time.deltaTime;
        if (timeCount >= chgSpriteInterval)
        {
            // Subtracting keeps the leftover time rather than zeroing it: with interval 0.1 and
            // 0.13 accumulated, 0.03 carries into the next frame.
            timeCount -= chgSpriteInterval;
            // The sprite at the current index is shown before the index advances, so frame 0
            // appears on the first tick.
            render.sprite = _curSprites[_curSASpIndex];
            if (loop)
            {
                // Looping wraps the index: with 4 sprites it runs 0, 1, 2, 3, 0.
                _curSASpIndex = (_curSASpIndex + 1) % _curSprites.Count;
            }
            else
            {
                if (_curSASpIndex < _curSprites.Count - 1)
                {
                    _curSASpIndex++;
                    // The follow-up starts as soon as the index reaches the last frame, and
                    // SetCurAnimation resets the index to 0. The follow-up runs with loop at its
                    // default of true.
                    if (_curSASpIndex == _curSprites.Count - 1)
                    {
                        if (dictTrans.ContainsKey(_curSaName))
                        {
                            SetCurAnimation(dictTrans[_curSaName]);
                        }
                    }
                }
            }
        }
    }
}
