// Stand-in for the NGUI UI kit's widgets, tweens and helpers (global namespace). Widgets keep their
// state and call the handler on their object that the scene's wiring would call. Plain code
// written from the callers in src/; not used in the engine.
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.All)]
public class DoNotObfuscateNGUI : Attribute { }

public static class NGUITools
{
    public static float soundVolume = 1f;
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public static class Localization
{
    public static string language;
}

public class UILabel : MonoBehaviour
{
    public string text;
    public Color color = Color.white;
}

public class UIButton : MonoBehaviour { }

/// <summary>A value kept within 0..1.</summary>
public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            value = Math.Clamp(value, 0f, 1f);
            if (mValue == value) return;
            mValue = value;
            OnChange();
        }
    }

    protected virtual void OnChange() { }
}

/// <summary>A change calls OnValueChange on the slider's object.</summary>
public class UISlider : UIProgressBar
{
    protected override void OnChange() { gameObject.SendMessage("OnValueChange"); }
}

/// <summary>A change made with notify calls OnValueChange on the toggle's object.</summary>
public class UIToggle : MonoBehaviour
{
    public bool startsActive;
    bool mStarted;
    bool mIsActive;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { Set(value, true); }
    }

    public void Start()
    {
        if (mStarted) return;
        mStarted = true;
        mIsActive = startsActive;
    }

    public void Set(bool state, bool notify)
    {
        if (!mStarted)
        {
            startsActive = state;
            return;
        }
        if (mIsActive == state) return;
        mIsActive = state;
        if (notify) gameObject.SendMessage("OnValueChange");
    }
}

/// <summary>A new selection calls OnSelectionChange on the list's object.</summary>
public class UIPopupList : MonoBehaviour
{
    public System.Collections.Generic.List<string> items;
    string mSelected;

    public string value
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            mSelected = value;
            gameObject.SendMessage("OnSelectionChange");
        }
    }
}

/// <summary>
/// Once enabled, runs for its duration of 1 s (unscaled time), then disables itself and calls
/// onFinished.
/// </summary>
public class UITweener : MonoBehaviour
{
    const float duration = 1f;
    public Action onFinished;
    float mTime;

    public void ResetToBeginning() { mTime = 0f; }

    void Update()
    {
        mTime += 0.02f;
        if (mTime < duration) return;
        enabled = false;
        onFinished?.Invoke();
    }
}

public class TweenAlpha : UITweener { }

public class TweenColor : UITweener { }
