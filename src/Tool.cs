/*
 * Animates a Text, and optionally a Slider, from num to end over time with DOTween, showing whole
 * numbers, and runs action when the tween completes.
 */
using DG.Tweening;
using System;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public static class Tool
{
    public static float NumWalk(ref float num, Text _text, float end, float time, Slider slider =null,Action action =null)
    {
        DOTween.To(a =>
        {

            float floored = (float)Math.Floor(a);
            _text.text = floored.ToString("0");
            if (slider != null)
            {
                slider.value = floored;
            }

        }, num, end, time).OnComplete(() => action?.Invoke());

        // num jumps to end at once while the text is still animating, so the caller's field
        // already holds the final value.
        num = end;

        return end;
    }
}
