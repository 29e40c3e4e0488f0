/*
 * Saves and restores per-language data for every transform under this object, as a tree of
 * UILocalizationAttribute nodes stored in XML named after the game object. Awake restores the
 * Chinese or English variant, depending on GameData.forceChinese. DoSave writes the current
 * hierarchy to a file path.
 */
using UnityEngine;

public class UILocalization : MonoBehaviour {
    public UILocalization() { }

    void Awake() {
        if (GameData.forceChinese) {
            DoRestore(GetDataPath(UILocalizationType.eChinese, true));
        } else {
            DoRestore(GetDataPath(UILocalizationType.eEnglish, true));
        }
    }

    /// <summary>
    /// With resourceLoad set, the path is Resources-relative with no extension, as Resources.Load
    /// expects: an object named Shop in English gives UI/localize/Shop_en. Otherwise the path is
    /// the absolute .xml file under the project's Resources folder. An unknown type gets no suffix.
    /// </summary>
    public string GetDataPath(UILocalizationType type, bool resourceLoad) {
        string suffix = string.Empty;
        switch (type) {
            case UILocalizationType.eChinese:
                suffix = "_cn";
                break;
            case UILocalizationType.eEnglish:
                suffix = "_en";
                break;
        }
        if (resourceLoad) {
            return   "UI/localize/" + gameObject.name + suffix;
        } else {
            return  Application.dataPath
 +"/Resources"
            + "/UI/localize/" + gameObject.name + suffix + ".xml";
        }
    }


    public void DoSave(string path) {
        UILocalizationAttribute attr = ChangeUIlabelToAttribute(transform, null, 0);
        if (!XmlWork.CheckExist(path)) {
            XmlWork.CreateFile(path);
        } 
        XmlWork.Save<UILocalizationAttribute>(path, attr);
    }

    private UILocalizationAttribute ChangeUIlabelToAttribute(Transform t, UILocalizationAttribute parentAttr, int index) {
        UILocalizationAttribute attr = new UILocalizationAttribute();
        attr.SetDataFrom(t, index);
        if (parentAttr != null) {
            // Each node is stored at its sibling index in the parent's children array, which is
            // sized to the child count before recursion.
            parentAttr.children[index] = attr;
        } 
        attr.children = new UILocalizationAttribute[t.childCount];
        for (int i = 0; i < t.childCount; i++) {
            ChangeUIlabelToAttribute(t.GetChild(i), attr, i);
        }

        return attr;
    }

    public void DoRestore(string path) {
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (asset == null) {
            Debug.LogError(path + " not found!");
            return;
        }
        UILocalizationAttribute attr = XmlWork.loadXmlFromAsset<UILocalizationAttribute>(asset);
        RestoreLabelDataFromAttribute(transform, attr);
    }
     
    private void RestoreLabelDataFromAttribute(Transform t, UILocalizationAttribute curAttr) {
        curAttr.RestoreDataTo(t);
        // Children are matched by position, so the hierarchy must have the same child order and
        // counts as when the data was saved.
        for (int i = 0; i < t.childCount; i++) {
            RestoreLabelDataFromAttribute(t.GetChild(i), curAttr.children[i]);
        } 
    }
}
