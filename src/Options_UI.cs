/*
 * Holds one option, whether health bars are used, on by default.
 */
using UnityEngine;

public class Options_UI : MonoBehaviour
{
    public bool healthBarUse = true;
}
