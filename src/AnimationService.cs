/*
 * Holds one Inspector-editable string, PlayAnim, defaulting to "nil".
 */
using UnityEngine;

public class AnimationService : MonoBehaviour
{
    public string PlayAnim = "nil";
}
