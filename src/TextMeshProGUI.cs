/*
 * Declares an empty internal class with no fields or methods.
 */
using TMPro;
using UnityEngine;

internal class TextMeshProGUI
{
}
