#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class ImageTextMiddleHelper : MonoBehaviour
{
    [DoNotToLua]
    public GameObject[] m_UIElements;

    // Use this for initialization
    void Start()
    {
        AlignMid();
    }

    static public void AlignMidS(ImageTextMiddleHelper helper)
    {
        if(helper)
            helper.AlignMid();
    }

    void AlignMid()
    {
        float fTotalWidth = 0.0f;

        foreach (GameObject obj in m_UIElements)
        {
            if (obj == null)
            {
                continue;
            }

            Text text = obj.GetComponent<Text>();

            if(text)
            {
                fTotalWidth += text.preferredWidth;
            }
            else
            {
                RectTransform rectTransform = obj.GetComponent<RectTransform>();
                fTotalWidth += rectTransform.sizeDelta.x;
            }
        }

        RectTransform thisRectTransform = this.GetComponent<RectTransform>();
        Vector2 vecSizeDelta = thisRectTransform.sizeDelta;
        vecSizeDelta.x = fTotalWidth;
        thisRectTransform.sizeDelta = vecSizeDelta;

        Vector2 vecAnchoredPosition = thisRectTransform.anchoredPosition;
        vecAnchoredPosition.x = 0.0f;
        thisRectTransform.anchoredPosition = vecAnchoredPosition;
    }
}
