/*
 * Shows a short-lived message: clones the Tooltip resource under the first CanvasScaler found,
 * sets its text, floats it up, fades it out and then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Tooltip 
{
    static Transform canvas;
    public static void ShowTooltip(string content)
    {
        if (canvas == null)
        {
            canvas = GameObject.FindObjectOfType<CanvasScaler>().transform;
        }
        GameObject go = Resources.Load<GameObject>("Tooltip");
        go = GameObject.Instantiate(go, canvas);
        go.GetComponentInChildren<Text>().text = content;
        Sequence se = DOTween.Sequence();
        // The rise starts at 1 s and lasts 0.5 s; the appended fade runs from 1.5 s to 2 s and
        // then destroys the object.
        se.Insert(1, go.transform.DOMoveY(go.transform.position.y + 100, 0.5f));
        se.Append(go.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(() => { GameObject.Destroy(go);}));
    }
}
