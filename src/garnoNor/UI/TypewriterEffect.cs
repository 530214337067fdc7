using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

namespace garnoNor.UI
{
    /// <summary>
    /// Types out the Text on its object, charsPerSecond characters a second, pausing delayOnPeriod
    /// more after a period and delayOnNewLine more after a new line. It starts over on enable and on
    /// Reset with the Text's text at the next frame; at the end the Lua finish callback is called.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TypewriterEffect : MonoBehaviour
    {
        public int charsPerSecond = 20;
        public float delayOnPeriod = 0f;
        public float delayOnNewLine = 0f;

        Text mText;
        string mFullText = "";
        // What this effect last put in the Text; any other text found there is new text to type.
        string mShown;
        int mCount;
        double mElapsed;
        double mNextAt;
        bool mActive;
        bool mRestart;
        LuaFunction mOnFinishedFunc;

        /// <summary>
        /// True from a start until the whole text shows.
        /// </summary>
        public bool isActive
        {
            get { return mActive; }
        }

        void OnEnable()
        {
            Reset();
        }

        /// <summary>
        /// Types the text again from its start: the Text's new text if it was changed, or else the
        /// same text.
        /// </summary>
        public void Reset()
        {
            mActive = true;
            mRestart = true;
        }

        /// <summary>
        /// Shows the whole text at once and ends, calling the finish callback.
        /// </summary>
        public void Finish()
        {
            if (!mActive)
            {
                return;
            }
            if (mRestart)
            {
                TakeText();
            }
            mCount = mFullText.Length;
            Show();
            End();
        }

        /// <summary>
        /// The Lua function called, without arguments, when the text has been typed out.
        /// </summary>
        public void SetOnFinishedCallback(LuaFunction func)
        {
            mOnFinishedFunc = func;
        }

        void Update()
        {
            if (!mActive)
            {
                return;
            }
            if (mRestart)
            {
                TakeText();
            }

            mElapsed += Time.deltaTime;
            // A small allowance keeps float frame times from putting a character one frame late.
            while (mCount < mFullText.Length && mElapsed >= mNextAt - 1e-6)
            {
                char c = mFullText[mCount++];
                mNextAt += charsPerSecond > 0 ? 1.0 / charsPerSecond : 0.0;
                if (c == '.')
                {
                    mNextAt += delayOnPeriod;
                }
                else if (c == '\n')
                {
                    mNextAt += delayOnNewLine;
                }
            }
            Show();
            if (mCount >= mFullText.Length)
            {
                End();
            }
        }

        void TakeText()
        {
            mRestart = false;
            if (mText == null)
            {
                mText = GetComponent<Text>();
            }
            string current = mText.text;
            if (current != mShown)
            {
                mFullText = current;
            }
            mCount = 0;
            mElapsed = 0.0;
            mNextAt = charsPerSecond > 0 ? 1.0 / charsPerSecond : 0.0;
        }

        void Show()
        {
            mShown = mFullText.Substring(0, mCount);
            mText.text = mShown;
        }

        void End()
        {
            mActive = false;
            if (mOnFinishedFunc != null)
            {
                mOnFinishedFunc.Call();
            }
        }
    }
}
