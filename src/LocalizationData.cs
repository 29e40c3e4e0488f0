/*
 * Captures a UI transform's layout and label settings into plain objects and writes them back
 * later. UILocalizationAttribute stores the name and the local position, rotation and scale. When
 * a UILabel is attached, it also stores a UILocalizationLabelAttribute. The label class extends
 * the widget class, so each SetDataFrom or RestoreDataTo call first handles the widget part (size,
 * depth, color, pivot) and then the label text, font, spacing, gradient and effect settings.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UILocalizationAttribute
{
    public int index;

    public string name;
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;

    public UILocalizationLabelAttribute label;

    /// <summary>
    /// children
    /// </summary>
    public UILocalizationAttribute[] children = new UILocalizationAttribute[] { };

    /// <summary>
    /// index is stored as given, and the transform's values are read directly.
    /// </summary>
    public void SetDataFrom(Transform t, int index)
    {
        this.index = index;
        name = t.name;
        localPosition = t.localPosition;
        localRotation = t.localRotation;
        localScale = t.localScale;

        UILabel _label = t.GetComponent<UILabel>();

        // A Unity object tests false when it is missing or destroyed, so label stays null for
        // transforms without a UILabel.
        if (_label)
        {
            label = new UILocalizationLabelAttribute();
            label.SetDataFrom(_label);
        }

    }

    public void RestoreDataTo(Transform t)
    {

        t.name = name;
        t.localPosition = localPosition;
        t.localRotation = localRotation;
        t.localScale = localScale;

        UILabel _label = t.GetComponent<UILabel>();
        // Both checks are needed: the snapshot may hold no label data, and the target transform
        // may carry no UILabel.
        if (_label != null && label != null)
        {
            label.RestoreDataTo(_label);
        }

    }
}

public class UILocalizationWidgetAttribute
{
    public int width;
    public int height;

    public int depth;

    public Color color;

    public UIWidget.Pivot pivot;

    /// <summary>
    /// This is virtual so the label subclass can run this widget capture first and then add its own
    /// fields.
    /// </summary>
    public virtual void SetDataFrom(UIWidget w)
    {
        this.width = w.width;
        this.height = w.height;
        this.depth = w.depth;
        this.color = w.color;
        this.pivot = w.pivot;
    }

    /// <summary>
    /// The same five widget values are written back in the order they were captured.
    /// </summary>
    public virtual void RestoreDataTo(UIWidget w)
    {
        w.width = width;
        w.height = height;
        w.depth = depth;
        w.color = color;
        w.pivot = pivot;
    }
}

public class UILocalizationLabelAttribute : UILocalizationWidgetAttribute
{
    public string text;
    public string fontPath;
    public int fontSize;
    public FontStyle fontStyle;
    public UILabel.Overflow overflowMethod;
    public int spacingX;
    public int spacingY;
    public int maxLineCount;
    public bool supportEncoding;

    public bool applyGradient;
    public Color gradientBottom;
    public Color gradientTop;

    public UILabel.Effect effectStyle;
    public Color effectColor;
    public float effectDistanceX;
    public float effectDistanceY;

    /// <summary>
    /// Static, so this one dictionary is shared by every label snapshot.
    /// </summary>
    public static Dictionary<string, UnityEngine.Object> fntDic = new Dictionary<string, UnityEngine.Object>();

    public override void SetDataFrom(UIWidget w)
    {
        base.SetDataFrom(w);
        // The cast gives null for widgets that are not labels, and then only the base widget
        // values are kept.
        UILabel _w = w as UILabel;
        if (_w)
        {
            text = _w.text;
            // The font is not read from the label. RestoreFont later resolves whatever path is
            // stored in this field.
            fontPath = string.Empty;
            fontSize = _w.fontSize;
            fontStyle = _w.fontStyle;
            overflowMethod = _w.overflowMethod;
            spacingX = _w.spacingX;
            spacingY = _w.spacingY;
            maxLineCount = _w.maxLineCount;
            supportEncoding = _w.supportEncoding;

            applyGradient = _w.applyGradient;
            gradientBottom = _w.gradientBottom;
            gradientTop = _w.gradientTop;

            effectStyle = _w.effectStyle;
            effectColor = _w.effectColor;
            // The effect offset is split into two floats, and RestoreDataTo sets it again from
            // both parts.
            effectDistanceX = _w.effectDistance.x;
            effectDistanceY = _w.effectDistance.y;
        }
    }

    public override void RestoreDataTo(UIWidget w)
    {
        // The base restore runs first, so the size, depth, color and pivot are set before the
        // label-specific values.
        base.RestoreDataTo(w);

        UILabel _w = w as UILabel;
        if (_w)
        {
            _w.text = text;

            RestoreFont(_w);
            _w.fontSize = fontSize;
            _w.fontStyle = fontStyle;

            _w.overflowMethod = overflowMethod;
            _w.spacingX = spacingX;
            _w.spacingY = spacingY;
            _w.maxLineCount = maxLineCount;

            _w.supportEncoding = supportEncoding;

            _w.applyGradient = applyGradient;
            _w.gradientBottom = gradientBottom;
            _w.gradientTop = gradientTop;

            _w.effectStyle = effectStyle;
            _w.effectColor = effectColor;
            _w.effectDistance.Set(effectDistanceX, effectDistanceY);
        }
    }

    /// <summary>
    /// This is virtual so a subclass can change how the stored path becomes a font. Here the path
    /// is looked up through Dependence.Instance.attr.
    /// </summary>
    public virtual void RestoreFont(UILabel label)
    {
        label.ambigiousFont = Dependence.Instance.attr.Get(fontPath);
    }

}
