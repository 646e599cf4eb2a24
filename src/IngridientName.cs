/*
 * Attaches an ingredient name string to a GameObject for other components to read.
 */
using UnityEngine;

public class IngridientName : MonoBehaviour
{
    public string ingridientName;
}
